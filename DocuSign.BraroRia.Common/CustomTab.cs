using System;
using System.IO;
using System.Xml;
using DocuSign.BraroRia.Common.DocuSignApi;
using DocuSign.BraroRia.Common.Properties;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Custom tabs added by API developers
    /// </summary>
    public class CustomTab : DocuSignFile
    {
        #region Private member properties...

        private Tab m_tab = new Tab();

        #endregion

        #region Constructors...

        /// <summary>
        /// Constructor for new custom tabs
        /// </summary>
        public CustomTab()
        {
            // Every new custom tab starts in the preferences folder; SaveToDisk moves it back
            // there if it has since been pointed outside that tree.
            Directory = Preferences.CustomTabsFolder;

            initEmptyTab();
        }

        public CustomTab(DocuSignApi.CustomTabType customTabType)
        {
            Directory = Preferences.CustomTabsFolder;

            m_tab.TabType = TabTypeCode.Custom;
            m_tab.CustomTabType = customTabType;
            m_tab.PageNumber = 1;
            m_tab.X = 1;
            m_tab.Y = 1;

            // Label and tool tip start from the form field's default name, so an unsaved tab still
            // has a file name to suggest and a label to match duplicates on.
            m_tab.Label = m_tab.FormFieldProperties.DefaultName;
            m_tab.Name = m_tab.FormFieldProperties.DefaultName;
            if (m_tab.CustomTabType == CustomTabType.List)
            {
                //We don't want the data tab to default to the label already given for a list tab.  
                m_tab.Name = string.Empty;
            }
            m_tab.FormFieldProperties.Required = m_tab.FormFieldProperties.RequiredByDefault;
        }

        /// <summary>
        /// Constructor for an existing custom tab
        /// </summary>
        /// <param name="fi"></param>
        public CustomTab(System.IO.FileInfo fi)
        {
            // The defaults are set first so that any field the file does not hold keeps a text-tab
            // value rather than an empty one.
            initEmptyTab();
            LoadSummaryInfoFromDisk(fi);
        }

        public CustomTab(Tab tab)
        {
            Directory = Preferences.CustomTabsFolder;
            m_tab = tab;
        }

        private void initEmptyTab()
        {
            m_tab.TabType = TabTypeCode.Custom;
            m_tab.CustomTabType = CustomTabType.Text;
            m_tab.PageNumber = 1;
            m_tab.X = 1;
            m_tab.Y = 1;
            m_tab.FormFieldProperties.Required = m_tab.FormFieldProperties.RequiredByDefault;
        }

        #endregion

        #region Public properties of a custom tab...

        public Tab Tab
        {
            get { return m_tab; }
        }

        public override string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(m_tab.Label))
                {
                    return m_tab.Label;
                }
                return m_tab.TabTypeString;
            }
        }

        public override string ReadableType
        {
            get { return m_tab.TabTypeString; }
        }

        /// <summary>
        /// The form field's label.
        /// </summary>
        public string Label
        {
            get { return m_tab.Label; }
            set { m_tab.Label = value; }
        }

        /// <summary>
        /// The value used as the tab's tool tip before placement on the document
        /// </summary>
        public string ToolTip
        {
            get { return m_tab.Name; }
            set { m_tab.Name = value; }
        }

        /// <summary>
        /// The data placed in the form field of the contract.
        /// </summary>
        public string Data
        {
            get { return m_tab.Value; }
            set { m_tab.Value = value; }
        }

        public string Anchor
        {
            get { return m_tab.AnchorTabString; }
        }

        /// <summary>
        /// Assigns text to the ToolTip used in the main UI.  Warning: loses actual tab name by overwriting it with the error description.
        /// </summary>
        /// <param name="description"></param>
        public override void SetLoadingErrorText(string description)
        {
            ToolTip = string.Format(Resources.ErrorLoading_GridView, description);
        }

        #endregion

        #region Saving and loading custom tabs...

        public override void LoadSummaryInfoFromDisk(FileInfo fi)
        {
            FileName = fi.Name;
            Directory = fi.DirectoryName;
            LastModified = fi.LastWriteTime;

            XmlDocument document = new XmlDocument();
            // With no resolver, external entities and DTDs named in the file are not fetched while
            // loading.
            document.XmlResolver = null;
            document.Load(fi.FullName);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("dsx3", Resources.XML_Namespace);
            // A FormField element in the dsx3 namespace marks the current format; any other file
            // is read as the older CustomTab layout below.
            if (document.SelectSingleNode("//dsx3:FormField", ns) != null)
            {
                // The tab body is read by a second streaming pass over the same file, while the
                // Anchored flag is still taken from the document already loaded.
                XmlTextReader reader = new XmlTextReader(fi.FullName);
                reader.XmlResolver = null;
                EnvelopeXmlReader.ReadTab(reader, Tab);
                reader.Close();
                XmlAttribute attribute = document.SelectSingleNode("//dsx3:FormField", ns).Attributes["Anchored"];
                if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                {
                    // Boolean.Parse accepts only "true" or "false" in any case and throws on
                    // anything else, so a malformed attribute fails the whole load.
                    Tab.Anchored = Boolean.Parse(attribute.Value);
                    return;
                }
            }
            else
            {
                //This next section is for backwards compatibility...
                XmlNode node = document.SelectSingleNode("/CustomTab/Name");
                if (node != null)
                {
                    // In the older layout, Name fills the tool tip, and a missing Name, Label or
                    // Data element leaves the default from initEmptyTab.
                    ToolTip = node.InnerText;
                }
                node = document.SelectSingleNode("/CustomTab/Label");
                if (node != null)
                {
                    Label = node.InnerText;
                }
                node = document.SelectSingleNode("/CustomTab/Data");
                if (node != null)
                {
                    Data = node.InnerText;
                }

                // An old-format file is rewritten at once in the current format. FileName is
                // already set, so it replaces the same file instead of creating a numbered copy.
                SaveToDisk();
            }
        }

        public override void SaveToDisk()
        {
            SaveToDisk(false);
        }

        public void SaveToDisk(bool overwrite)
        {
            // Saving is only allowed inside the custom tabs folder or one of its subfolders; any
            // other directory is replaced with the preferences folder.
            if (!DocuSignFile.IsParentFolder(new DirectoryInfo(Directory),
                new DirectoryInfo(Preferences.CustomTabsFolder)))
            {
                Directory = Preferences.CustomTabsFolder;
            }

            // A name is only made up on the first save. After that the tab always writes back to
            // the same file.
            if (string.IsNullOrEmpty(FileName))
            {
                if (string.IsNullOrEmpty(Label))
                {
                    // With no label, the file is named after the tab type, for example
                    // "Custom.dct" before any number is added to keep it unique.
                    FileName = FileHandlers.GetSuggestedFileNameNoExtension(Tab.TabType.ToString()) + ".dct";
                }
                else
                {
                    FileName = FileHandlers.GetSuggestedFileNameNoExtension(Label) + ".dct";
                }

                // If overwrite is true, an existing file with the suggested name is replaced
                // instead of being given the next free name.
                if (!overwrite)
                {
                    FileName = DocuSign.BraroRia.Common.DocuSignFile.GetNextAvailableFileName(FileName, Directory);
                }
            }

            string fullFilePath = System.IO.Path.Combine(Directory, FileName);

            XmlDocument document = new XmlDocument();
            XmlNode parentNode = document.CreateElement("FormField", Resources.XML_Namespace);
            document.AppendChild(parentNode);

            if (Tab.Anchored)
            {
                (parentNode as XmlElement).SetAttribute("Anchored", true.ToString().ToLower());
            }

            Template.SaveTabPropertiesToXML(Tab, document, parentNode);

            document.Save(fullFilePath);
        }

        #endregion

        #region Miscellaneous custom tab actions...

        /// <summary>
        /// Assumes this custom tab is defined by customTab.Label or by customTab.TabTypeString.
        /// Iterates over all the dct files and returns the first one where both the
        /// Label and the TabType match.
        /// </summary>
        /// <param name="customTab"></param>
        /// <returns></returns>
        public static CustomTab GetFirstMatchingCustomTab(CustomTab customTab)
        {
            // Only the top level of the folder is searched, so tabs kept in subfolders are never
            // offered as duplicates.
            string path = customTab.Directory;
            //If the folder of this tab isn't within the normal custom tab folder, search the default folder.
            if (!DocuSignFile.IsParentFolder(new DirectoryInfo(customTab.Directory),
                new DirectoryInfo(Preferences.CustomTabsFolder)))
            {
                path = Preferences.CustomTabsFolder;
            }
            DirectoryInfo dir = new DirectoryInfo(path);

            string searchPattern = "*.dct";
            FileInfo[] fis = dir.GetFiles(searchPattern, SearchOption.TopDirectoryOnly);
            foreach (FileInfo fi in fis)
            {
                // Each candidate is loaded through the same path as any other file. An old-format
                // file found here is therefore rewritten to disk as a side effect of the search.
                CustomTab tempCustomTab = new CustomTab(fi);
                //We are assuming that duplicates are determined soley by label and tab type and not for placement/sizing; so don't load up or check against that for now.
                if (!string.IsNullOrEmpty(tempCustomTab.Label)
                    && !string.IsNullOrEmpty(customTab.Label))
                {
                    //We only want to check against the Label because if the tab was saved before dsLib 6.5, 
                    //the Label will not be set and the Name property will be set to the Label of the tab.
                    //And we don't actually care about the name of the tab for comparison. 
                    if (tempCustomTab.Label.Equals(customTab.Label))
                    {
                        return tempCustomTab;
                    }
                }
                else if (string.IsNullOrEmpty(tempCustomTab.Label)
                        && string.IsNullOrEmpty(customTab.Label))
                {
                    if (tempCustomTab.Tab.TabType == customTab.Tab.TabType)
                    {
                        return tempCustomTab;
                    }
                }
                else if (string.IsNullOrEmpty(tempCustomTab.Label)
                        && !string.IsNullOrEmpty(customTab.Label))
                {
                    // A saved tab with no label is matched on its type name, so a labelled tab
                    // whose label equals that type name counts as a duplicate.
                    if (tempCustomTab.Tab.TabTypeString == customTab.Tab.Label)
                    {
                        return tempCustomTab;
                    }
                }
            }
            return null;
        }

        private static bool areAnchorsEqual(Tab t1, Tab t2)
        {
            if (!t1.Anchored && !t2.Anchored)
            {
                return true;
            }

            if (t1.Anchored ^ t2.Anchored)
            {
                return false;
            }

            return (t1.AnchorTabString == t2.AnchorTabString);
        }

        #endregion
    }

    /// <summary>
    /// Used when applying data for CustomTabs in Bulk Send
    /// </summary>
    public class BulkCustomTabData
    {
        private string m_label;
        private string m_data;

        public BulkCustomTabData(string customTabLabel, string data)
        {
            m_label = customTabLabel;
            m_data = data;
        }

        public string Label
        {
            get { return m_label; }
        }

        public string Data
        {
            get { return m_data; }
        }
    }
}
