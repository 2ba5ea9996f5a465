using System;
using System.ComponentModel;


namespace DocuSign.BraroRia.Common.DocuSignApi {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.docusign.net/API/3.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public class AnchorTab {
        
        private string anchorTabStringField;
        
        private double xOffsetField;
        
        private double yOffsetField;
        
        private UnitTypeCode unitField;
        
        private bool unitFieldSpecified;
        
        private bool ignoreIfNotPresentField;
        
        private bool ignoreIfNotPresentFieldSpecified;
        public AnchorTab() {
            this.xOffsetField = ((double)(0));
            this.yOffsetField = ((double)(0));
        }

        /// <remarks/>
        public string AnchorTabString {
            get {
                return this.anchorTabStringField;
            }
            set {
                this.anchorTabStringField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double XOffset {
            get {
                return this.xOffsetField;
            }
            set {
                this.xOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double YOffset {
            get {
                return this.yOffsetField;
            }
            set {
                this.yOffsetField = value;
            }
        }
        
        /// <remarks/>
        public UnitTypeCode Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitSpecified {
            get {
                return this.unitFieldSpecified;
            }
            set {
                this.unitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool IgnoreIfNotPresent {
            get {
                return this.ignoreIfNotPresentField;
            }
            set {
                this.ignoreIfNotPresentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreIfNotPresentSpecified {
            get {
                return this.ignoreIfNotPresentFieldSpecified;
            }
            set {
                this.ignoreIfNotPresentFieldSpecified = value;
            }
        }
    }
}
