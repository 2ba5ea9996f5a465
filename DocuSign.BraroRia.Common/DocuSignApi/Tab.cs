using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class Tab {
        
        private string documentIDField;
        
        private string recipientIDField;
        
        private string pageNumberField;
        
        private string xPositionField;
        
        private string yPositionField;
        
        private decimal scaleValueField;
        
        private bool scaleValueFieldSpecified;
        
        private AnchorTab anchorTabItemField;
        
        private TabTypeCode typeField;
        
        private string nameField;
        
        private string tabLabelField;
        
        private string valueField;
        
        private CustomTabType customTabTypeField;
        
        private bool customTabTypeFieldSpecified;
        
        private int customTabWidthField;
        
        private bool customTabWidthFieldSpecified;
        
        private int customTabHeightField;
        
        private bool customTabHeightFieldSpecified;
        
        private bool customTabRequiredField;
        
        private bool customTabRequiredFieldSpecified;
        
        private bool customTabLockedField;
        
        private bool customTabLockedFieldSpecified;
        
        private bool customTabDisableAutoSizeField;
        
        private bool customTabDisableAutoSizeFieldSpecified;
        
        private string customTabListItemsField;
        
        private string customTabListValuesField;
        
        private string customTabListSelectedValueField;
        
        private string customTabRadioGroupNameField;
        
        private string customTabValidationPatternField;
        
        private string customTabValidationMessageField;
        
        private bool templateLockedField;
        
        private bool templateLockedFieldSpecified;
        
        private bool templateRequiredField;
        
        private bool templateRequiredFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string DocumentID {
            get {
                return this.documentIDField;
            }
            set {
                this.documentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string RecipientID {
            get {
                return this.recipientIDField;
            }
            set {
                this.recipientIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string XPosition {
            get {
                return this.xPositionField;
            }
            set {
                this.xPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string YPosition {
            get {
                return this.yPositionField;
            }
            set {
                this.yPositionField = value;
            }
        }
        
        /// <remarks/>
        public decimal ScaleValue {
            get {
                return this.scaleValueField;
            }
            set {
                this.scaleValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleValueSpecified {
            get {
                return this.scaleValueFieldSpecified;
            }
            set {
                this.scaleValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public AnchorTab AnchorTabItem {
            get {
                return this.anchorTabItemField;
            }
            set {
                this.anchorTabItemField = value;
            }
        }
        
        /// <remarks/>
        public TabTypeCode Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string TabLabel {
            get {
                return this.tabLabelField;
            }
            set {
                this.tabLabelField = value;
            }
        }
        
        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        public CustomTabType CustomTabType {
            get {
                return this.customTabTypeField;
            }
            set {
                this.customTabTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabTypeSpecified {
            get {
                return this.customTabTypeFieldSpecified;
            }
            set {
                this.customTabTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int CustomTabWidth {
            get {
                return this.customTabWidthField;
            }
            set {
                this.customTabWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabWidthSpecified {
            get {
                return this.customTabWidthFieldSpecified;
            }
            set {
                this.customTabWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int CustomTabHeight {
            get {
                return this.customTabHeightField;
            }
            set {
                this.customTabHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabHeightSpecified {
            get {
                return this.customTabHeightFieldSpecified;
            }
            set {
                this.customTabHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CustomTabRequired {
            get {
                return this.customTabRequiredField;
            }
            set {
                this.customTabRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabRequiredSpecified {
            get {
                return this.customTabRequiredFieldSpecified;
            }
            set {
                this.customTabRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CustomTabLocked {
            get {
                return this.customTabLockedField;
            }
            set {
                this.customTabLockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabLockedSpecified {
            get {
                return this.customTabLockedFieldSpecified;
            }
            set {
                this.customTabLockedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool CustomTabDisableAutoSize {
            get {
                return this.customTabDisableAutoSizeField;
            }
            set {
                this.customTabDisableAutoSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomTabDisableAutoSizeSpecified {
            get {
                return this.customTabDisableAutoSizeFieldSpecified;
            }
            set {
                this.customTabDisableAutoSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabListItems {
            get {
                return this.customTabListItemsField;
            }
            set {
                this.customTabListItemsField = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabListValues {
            get {
                return this.customTabListValuesField;
            }
            set {
                this.customTabListValuesField = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabListSelectedValue {
            get {
                return this.customTabListSelectedValueField;
            }
            set {
                this.customTabListSelectedValueField = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabRadioGroupName {
            get {
                return this.customTabRadioGroupNameField;
            }
            set {
                this.customTabRadioGroupNameField = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabValidationPattern {
            get {
                return this.customTabValidationPatternField;
            }
            set {
                this.customTabValidationPatternField = value;
            }
        }
        
        /// <remarks/>
        public string CustomTabValidationMessage {
            get {
                return this.customTabValidationMessageField;
            }
            set {
                this.customTabValidationMessageField = value;
            }
        }
        
        /// <remarks/>
        public bool TemplateLocked {
            get {
                return this.templateLockedField;
            }
            set {
                this.templateLockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateLockedSpecified {
            get {
                return this.templateLockedFieldSpecified;
            }
            set {
                this.templateLockedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool TemplateRequired {
            get {
                return this.templateRequiredField;
            }
            set {
                this.templateRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TemplateRequiredSpecified {
            get {
                return this.templateRequiredFieldSpecified;
            }
            set {
                this.templateRequiredFieldSpecified = value;
            }
        }
    }
}
