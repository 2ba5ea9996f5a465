/*
 * Fills existing envelope and template objects from their XML form by walking one forward-only
 * XmlTextReader. Each file or string entry point clears the collections it rebuilds. A name-driven
 * switch then hands each nested section to a helper that consumes child elements until its own end
 * tag, so all helpers share one reader position. Documents and recipients are keyed by the
 * sequential ids written in the file, and envelope-level tabs are resolved through those maps, so
 * a Document or Recipient must be read before any Tab citing it. Template tabs live under
 * recipients and are linked to documents afterwards by PatchTemplateIds.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

using TabTypeCode = DocuSign.BraroRia.Common.DocuSignApi.TabTypeCode;
using CustomTabType = DocuSign.BraroRia.Common.DocuSignApi.CustomTabType;
using Notification = DocuSign.BraroRia.Common.DocuSignApi.Notification;
using DocuSignApi = DocuSign.BraroRia.Common.DocuSignApi;
using CustomFieldType = DocuSign.BraroRia.Common.DocuSignApi.CustomFieldType;
using VaultingModeCode = DocuSign.BraroRia.Common.DocuSignApi.VaultingModeCode;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// The only instance state is m_foundBulkRecipient; every other method works only on the reader
    /// and the objects passed in.
    /// </summary>
    public class EnvelopeXmlReader
    {
        public EnvelopeXmlReader()
        {
        }

        /// <summary>
        /// Reads the whole file in one pass, then normalizes the result through MakeEnvelopeValid.
        /// It throws ArgumentException when a tab cites a document or recipient id not read
        /// earlier, or when a Document or Recipient id repeats, because the maps use
        /// Dictionary.Add. An unknown enum name or a malformed boolean or number also throws,
        /// leaving the envelope partly filled.
        /// </summary>
        public void ReadEnvelopeFromFile(Envelope envelope, FileInfo fi)
        {
            // Start from a clean slate
            envelope.Documents.Clear();
            // Only documents, recipients and tabs are emptied. Envelope fields go through
            // AddOrMerge, and pre-tagged documents and tab overlays are appended to whatever the
            // envelope already holds.
            envelope.Recipients.Clear();
            envelope.Tabs.Clear();

            // Maps the sequential id written in the file to the Guid given to the object when it
            // was read. For example, a Document whose ID is 3 is stored as 3 -> d.Id, and a later
            // Tab with DocumentID 3 finds it through this map.
            Dictionary<int, Guid> documentIds = new Dictionary<int, Guid>();
            // Same mapping for recipients; tab RecipientID values are resolved only through it,
            // and a repeated recipient ID makes Dictionary.Add throw.
            Dictionary<int, Guid> recipientIds = new Dictionary<int, Guid>();

            using (XmlTextReader reader = new XmlTextReader(fi.FullName))
            {
                // With no resolver, DTD or external entity references in the file are not fetched
                // from outside.
                reader.XmlResolver = null;
                // Because helpers consume their own sections, this loop only sees elements outside
                // them. Depth is not checked, so a matching name is handled at whatever level it
                // appears.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Notification":
                                ReadNotification(reader, envelope.Notification);
                                break;
                            case "Salesforce":
                                ReadSalesforce(reader, envelope);
                                break;
                            case "EnforceSignerVisibility":
                                // ReadElementContentAsBoolean accepts only the xsd forms true,
                                // false, 1 or 0 and throws on anything else, such as yes.
                                envelope.EnforceSignerVisibility = reader.ReadElementContentAsBoolean();
                                break;
                            case "EnableWetSign":
                                envelope.EnableWetSign = reader.ReadElementContentAsBoolean();
                                break;
                            case "SOAPError":
                                // The error text is trimmed at both ends, unlike Subject and
                                // EmailBlurb, which are kept exactly as read.
                                envelope.SoapErrorMessage = reader.ReadString().Trim();
                                break;
                            case "Subject":
                                envelope.Subject = reader.ReadString();
                                break;
                            case "EmailBlurb":
                                envelope.Body = reader.ReadString();
                                break;
                            case "AutoNavigation":
                                envelope.AutoNavigation = reader.ReadElementContentAsBoolean();
                                break;
                            case "Vaulting":
                                // Enum.Parse throws ArgumentException for a name not in
                                // VaultingModeCode; TrimEnd first strips trailing whitespace and
                                // line breaks left by indented XML.
                                envelope.Vaulting = (VaultingModeCode)
                                    Enum.Parse(typeof(VaultingModeCode), reader.ReadString().TrimEnd(m_trimChars));
                                break;
                            case "EnvelopeField1":
                            {
                                // The two fixed-slot elements take their names from Preferences
                                // slots 1 and 2 and are passed to AddOrMerge like the generic
                                // EnvelopeField entries.
                                EnvelopeField field1 = new EnvelopeField(envelope.EnvelopeFields);
                                field1.Name = Preferences.GetEnvelopeFieldName(1);
                                field1.Value = reader.ReadString().TrimEnd(m_trimChars);
                                envelope.EnvelopeFields.AddOrMerge(field1);
                                break;
                            }
                            case "EnvelopeField2":
                            {
                                EnvelopeField field2 = new EnvelopeField(envelope.EnvelopeFields);
                                field2.Name = Preferences.GetEnvelopeFieldName(2);
                                field2.Value = reader.ReadString().TrimEnd(m_trimChars);
                                envelope.EnvelopeFields.AddOrMerge(field2);
                                break;
                            }
                            case "EnvelopeFields":
                                // No action necessary here 
                                break;
                            case "EnvelopeField":
                            {
                                EnvelopeField field = new EnvelopeField(envelope.EnvelopeFields);
                                
                                // ReadEnvelopeField consumes the element up to its end tag and
                                // returns its ID child, or 0 when there is none. With no Name
                                // either, the field is named by
                                // Preferences.GetEnvelopeFieldName(0).
                                int oldID = ReadEnvelopeField(reader, field);
                                
                                // if there is no name specified, default from 0 on up
                                if (string.IsNullOrEmpty(field.Name))
                                    field.Name = Preferences.GetEnvelopeFieldName(oldID);
                                envelope.EnvelopeFields.AddOrMerge(field);
                                break;
                            }
                            case "BulkRecipientFilename":
                                envelope.BulkRecipientFilename = reader.ReadString();                                
                                break;
                            case "Document":
                            {
                                // Guid.NewGuid gives a new identity on every load, so within one
                                // file only the sequential ids link tabs to documents. The
                                // document is added before its content is read.
                                Document d = new Document((DocuSignFile) envelope, Guid.NewGuid(), string.Empty);
                                envelope.Documents.Add(d, false);
                                // Passing null as template makes ReadDocument ignore
                                // IdentifyingWords and IdentifyingPage. The returned id is 1 when
                                // the element has no ID child, so two Documents without IDs
                                // collide in documentIds and Add throws.
                                int id = ReadDocument(reader, d, null);
                                // Needed because ReadDocument sets SequentialId only when an ID
                                // child is present; this also stamps the default 1.
                                d.SequentialId = id;
                                documentIds.Add(id, d.Id);
                                break;
                            }
                            case "Recipient":
                            {
                                Recipient r = new Recipient((DocuSignFile) envelope);
                                envelope.Recipients.Add(r);
                                // ReadRecipient returns 1 when there is no ID child, with the same
                                // duplicate-key rule as documents. Tabs nested inside the
                                // recipient stay on it and are not resolved here.
                                int sequentialId = ReadRecipient(reader, r);
                                recipientIds.Add(sequentialId, r.Id);
                                break;
                            }
                            case "Tab":
                            {
                                // Envelope-level tab: its DocumentID and RecipientID are
                                // sequential ids, turned into object references here through the
                                // maps filled by earlier elements.
                                Tab t = new Tab(envelope);
                                envelope.Tabs.Add(t);
                                // Overwritten by ReadTab, which itself defaults both outputs to 1
                                // when the children are absent or not integers.
                                int docID = 1;
                                int recipID = 1;
                                ReadTab(reader, t, out docID, out recipID);
                                if (documentIds.ContainsKey(docID))
                                {
                                    // The document is searched in order. First come the envelope's
                                    // combined envelope and template documents by Guid, then the
                                    // Document of each pre-tagged template. If it is still unset,
                                    // the combined lookup is called again with the integer id.
                                    if ( envelope.ContainsAllEnvelopeAndTemplateDocument( documentIds[docID] ) )
                                    {
                                        t.Document = envelope.GetAllEnvelopeAndTemplateDocument( documentIds[docID] );
                                    }
                                    else
                                    {
                                        foreach (Template preTaggedDoc in envelope.PreTaggedDocuments)
                                        {
                                            if (preTaggedDoc.Document != null )
                                                if (preTaggedDoc.Document.Id == documentIds[docID])
                                                {
                                                    t.Document = preTaggedDoc.Document;
                                                    break;
                                                }
                                        }                                        
                                    }
                                    // Only the plain Tab case has this integer-id fallback; the
                                    // AnchorTab case below stops after the two Guid searches.
                                    if (t.Document == null)
                                        t.Document = envelope.GetAllEnvelopeAndTemplateDocument( docID );                                    
                                }
                                else
                                    throw new ArgumentException(Properties.Resources.ErrorLoading_TabDoc);

                                // A RecipientID that was not read earlier throws, even though the
                                // tab has already been added to envelope.Tabs.
                                if (recipientIds.ContainsKey(recipID))
                                    t.RecipientId = recipientIds[recipID];
                                else
                                    throw new ArgumentException(Properties.Resources.ErrorLoading_TabRecipient);
                                break;
                            }
                            // Same resolution as Tab, except there is no integer-id fallback for
                            // the document, and the tab is flagged Anchored once its ids are
                            // resolved.
                            case "AnchorTab":
                            {
                                Tab t = new Tab(envelope);
                                envelope.Tabs.Add(t);
                                int docID = 1;
                                int recipID = 1;
                                ReadTab(reader, t, out docID, out recipID);
                                if( documentIds.ContainsKey(docID ))
                                {
                                    if (envelope.ContainsAllEnvelopeAndTemplateDocument(documentIds[docID]))
                                    {
                                        t.Document = envelope.GetAllEnvelopeAndTemplateDocument( documentIds[docID] ) ;
                                    }
                                    else
                                    {
                                        foreach (Template preTaggedDoc in envelope.PreTaggedDocuments)
                                        {
                                            if (preTaggedDoc.Document != null)
                                                if (preTaggedDoc.Document.Id == documentIds[docID])
                                                {
                                                    t.Document = preTaggedDoc.Document;
                                                    break;
                                                }
                                        }
                                    }
                                }
                                else
                                    throw new ArgumentException(Properties.Resources.ErrorLoading_TabDoc);

                                if (recipientIds.ContainsKey(recipID))
                                    t.RecipientId = recipientIds[recipID];
                                else
                                    throw new ArgumentException(Properties.Resources.ErrorLoading_TabRecipient);
                                t.Anchored = true;
                                break;
                            }
                            case "PreTaggedDocument":
                            {
                                // could have been exported by a version that doesn't support sequential ids for pretagged docs
                                // in this case, just use 1 since it was essentially being hard coded to
                                int sequentialId = 1;
                                // The attribute must be read now, while the reader is still on the
                                // PreTaggedDocument element, because ReadTemplate moves it on.
                                // GetAttribute returns null when the attribute is absent, and
                                // TryParse then gives false, so the id is applied only when
                                // present. For example, DocumentId="4" makes the template's main
                                // document sequential id 4.
                                bool hasDocSeqId = int.TryParse(reader.GetAttribute("DocumentId"), out sequentialId);
                                Template preTaggedDoc = new Template();                                
                                // ReadTemplate consumes the section through its closing
                                // PreTaggedDocument tag and links the template's own tabs before
                                // returning.
                                ReadTemplate(reader, preTaggedDoc);
                                envelope.PreTaggedDocuments.Add(preTaggedDoc, false);
                                // Set before the template's documents are registered below, so if
                                // the main document is among Documents it is registered under the
                                // attribute's id.
                                if ( hasDocSeqId && (preTaggedDoc.Document != null) )
                                    preTaggedDoc.Document.SequentialId = sequentialId;
                                foreach (Document templatesDoc in preTaggedDoc.Documents)
                                {
                                    // The first document read for a sequential id wins. A
                                    // pre-tagged document whose id is already used by an envelope
                                    // Document is not registered, so tabs citing that id still
                                    // reach the earlier one.
                                    if( !documentIds.ContainsKey( templatesDoc.SequentialId ))
                                        documentIds.Add( templatesDoc.SequentialId, templatesDoc.Id );
                                }
                                break;
                            }
                            case "TabOverlay":
                            {
                                // Same attribute rule as PreTaggedDocument: a missing or
                                // non-numeric DocumentId means container id 1.
                                int containerDocSeqId = 1;

                                // could have been exported by a version that doesn't support sequential ids for pretagged docs
                                // in this case, just use 1 since it was essentially being hard coded to
                                if (!int.TryParse(reader.GetAttribute("DocumentId"), out containerDocSeqId))
                                    containerDocSeqId = 1;
                                // The container is the envelope Document already mapped to that
                                // id, fetched from envelope.Documents by its Guid. The lookup
                                // happens before ReadTemplate registers any overlay documents, so
                                // only earlier elements count.
                                Document containerDoc = documentIds.ContainsKey(containerDocSeqId) ? envelope.Documents[documentIds[containerDocSeqId]] : null;

                                Template template = new Template();
                                ReadTemplate(reader, template);
                                foreach (Document d in template.Documents)
                                {
                                    if( !documentIds.ContainsKey( d.SequentialId ) )
                                    {
                                        // The overlay's own main document is skipped here; it is
                                        // registered further down under the container id instead.
                                        if( d.Id != template.Document.Id )
                                            documentIds.Add( d.SequentialId, d.Id );
                                    }
                                }
                                // The overlay is attached to its container, and the container
                                // records a TemplateRating carrying the overlay's name, file name
                                // and page count.
                                envelope.TabOverlays.Add(template, containerDoc, false);
                                containerDoc.MegaTemplateRatings.Add(new TemplateRating(template.Name, template.FileName, 0, 0,
                                    (uint) template.Document.Pages));

                                // The overlay's main document takes the container id only if no
                                // earlier element claimed it. When an envelope Document already
                                // holds that id, tabs citing it keep pointing at the container.
                                if (template.Document != null && !documentIds.ContainsKey( containerDocSeqId ) )
                                    documentIds.Add( containerDocSeqId, template.Document.Id );

                                break;
                            }
                            // PDFBytes ends parsing. After Close, Read returns false, so the loop
                            // stops and nothing after this element is read.
                            case "PDFBytes":
                                reader.Close();
                                break;
                        }
                    }
                }

                // Closes when the input ended without a PDFBytes element; the using block then
                // disposes the reader.
                if (reader.ReadState != ReadState.Closed)
                    reader.Close();
            }

            // Runs after the reader is released, on the fully built envelope.
            MakeEnvelopeValid(envelope);
        }

        /// <summary>
        /// After the envelope has been loaded from the envelope xml, do some work to
        /// make sure the envelope is valid
        /// </summary>
        /// <param name="envelope"></param>
        private void MakeEnvelopeValid(Envelope envelope)
        {
            // If any routing okders aren't valid, make them valid so that the tab view
            // enabling/disabling logic works.
            envelope.MakeRoutingOrdersValid();

            // BulkRecipientFilename can only be defined if there is at least one bulk recipient in the envelope.
            // If no bulk recipient, make sure the BulkRecipientFilename is feilded with null.
            if (!m_foundBulkRecipient)
                envelope.BulkRecipientFilename = null;
        }

        /// <summary>
        /// Parses a standalone template file. Each recipient then derives its bulk recipient number
        /// from its role name, and finally routing orders are normalized. Only documents and
        /// recipients are cleared; envelope fields are merged by the header reader.
        /// </summary>
        public void ReadTemplateFromFile(Template template, FileInfo fi)
        {
            // Start from a clean slate
            template.Documents.Clear();
            template.Recipients.Clear();

            // Opened read-only with FileShare.Read, so other readers may open the file at the same
            // time but writers are refused.
            using (Stream xmlStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (XmlTextReader reader = new XmlTextReader(xmlStream))
            {
                reader.XmlResolver = null;
                // The reader is not yet on any element, so the canAddTabs check at the top of
                // ReadTemplate finds no attribute and defaults to true. The
                // DocuSignDocumentTemplate case then reads the real attribute from the root.
                ReadTemplate(reader, template);

                reader.Close();
            }

            // If we are loading a bulk recipient template and reassigning roles, do the assignment
            foreach (Recipient recipient in template.Recipients)
                recipient.SetBulkRecipientNumberFromRoleName();

            // If any routing orders aren't valid, make them valid so that the tab view
            // enabling/disabling logic works.
            template.MakeRoutingOrdersValid();
        }

        /// <summary>
        /// Same as ReadTemplateFromFile but from an in-memory string, and without the role-name
        /// bulk number step.
        /// </summary>
        public void ReadTemplateFromXml(string templateXml, Template template)
        {
            template.Documents.Clear();
            template.Recipients.Clear();

            using (XmlTextReader xmlTextReader = new XmlTextReader( new StringReader( templateXml ) ))
            {
                xmlTextReader.XmlResolver = null;
                ReadTemplate(xmlTextReader, template);

                xmlTextReader.Close();
            }

            template.MakeRoutingOrdersValid();
        }

        /// <summary>
        /// Shared by the template entry points and by the PreTaggedDocument and TabOverlay sections
        /// of an envelope. It reads until the closing tag of either section, a PDFBytes element, or
        /// the end of input. The finally block links tabs to documents even when parsing throws.
        /// </summary>
        private void ReadTemplate(XmlTextReader reader, Template template)
        {
            try
            {
                bool canAddTabs = true;
                // When called for a nested section, the reader sits on that element, so its
                // canAddTabs attribute applies; a missing or invalid value means true.
                if (!bool.TryParse(reader.GetAttribute("canAddTabs"), out canAddTabs))
                    canAddTabs = true;
                template.CanAddTabs = canAddTabs;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // A standalone template carries the flag on its root element, which is
                            // reached only after the first Read.
                            case "DocuSignDocumentTemplate":
                                if (!bool.TryParse(reader.GetAttribute("canAddTabs"), out canAddTabs))
                                    canAddTabs = true;
                                template.CanAddTabs = canAddTabs;
                                break;

                            case "Header":
                                ReadTemplateHeader(reader, template);
                                break;

                            // Template documents get fresh Guids like envelope documents. Their
                            // sequential ids stay on the Document itself, where
                            // GetDocumentBySequentialId in PatchTemplateIds finds them.
                            case "Document":
                            {
                                Document d = new Document((DocuSignFile) template, Guid.NewGuid(), string.Empty);
                                template.Documents.Add(d, false);
                                ReadDocument(reader, d, template);
                                break;
                            }

                            case "Recipient":
                            {
                                Recipient r = new Recipient((DocuSignFile) template);
                                template.Recipients.Add(r);
                                // The returned id is ignored because template tabs are linked
                                // through their owning recipient, not through a map.
                                ReadRecipient(reader, r);
                                break;
                            }
                            // Returns with the reader still positioned on PDFBytes and still open;
                            // unlike the envelope loop, this path does not close the reader.
                            case "PDFBytes":
                                return;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement &&
                        (reader.Name == "TabOverlay" || reader.Name == "PreTaggedDocument"))
                        break;
                }
            }
            finally
            {
                // Runs on every exit, including the PDFBytes return and exceptions, so any tabs
                // read so far get linked.
                PatchTemplateIds(template);
            }
        }

        private void PatchTemplateIds(Template template)
        {
            // Assign documents to pretagged docs based upon document ids. Need to do this after
            // recipients and documents have been read in, but before the tab view loads.
            foreach (Recipient r in template.Recipients)
            {
                foreach (Tab t in r.Tabs)
                {
                    // A SequentialDocId of -1 selects the template's main Document; any other
                    // value is looked up with GetDocumentBySequentialId.
                    if (t.SequentialDocId == -1)
                        t.Document = template.Document;
                    else
                        t.Document = template.Documents.GetDocumentBySequentialId(t.SequentialDocId);
                    // The owning recipient decides RecipientId; a RecipientID child read by
                    // ReadTab survives only in SequentialRecipientId.
                    t.RecipientId = r.Id;
                }
            }
        }

        /// <summary>
        /// Consumes header children until the closing Header tag, filling template metadata and
        /// merging envelope fields.
        /// </summary>
        private void ReadTemplateHeader(XmlTextReader reader, Template template)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "Name":
                            template.Name = reader.ReadString();
                            break;
                        case "Description":
                        {
                            template.Description = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                        }
                        case "ID":
                        {
                            // new Guid throws FormatException if the text is not a Guid; trailing
                            // whitespace is stripped first.
                            template.Id = new Guid(reader.ReadString().TrimEnd(m_trimChars));
                            break;
                        }
                        case "Password":
                        {
                            string password = reader.ReadString();                            
                            // Stored as read apart from trailing whitespace; no decoding happens
                            // here.
                            template.PasswordEncrypted = password.TrimEnd(m_trimChars);
                            break;
                        }
                        case "Subject":
                            template.Subject = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                        case "Message":
                            template.Message = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                        case "Vaulting":
                            template.Vaulting = (VaultingModeCode)
                                Enum.Parse(typeof(VaultingModeCode), reader.ReadString().TrimEnd(m_trimChars));
                            break;
                        case "Shared":
                            // Accepts the xsd boolean forms true, false, 1 or 0; other text
                            // throws.
                            template.Shared = reader.ReadElementContentAsBoolean();                            
                            break;
                        case "EnvelopeFields":
                            // No action necessary here
                            break;
                        case "EnvelopeField":
                        {
                            EnvelopeField field = new EnvelopeField(template.EnvelopeFields);                            
                            // Same default-name rule as the envelope: a field without a Name is
                            // named from Preferences by its ID, which is 0 if absent.
                            int id = ReadEnvelopeField(reader, field);

                            // if there is no name specified, default it from the preferences
                            if (string.IsNullOrEmpty(field.Name))
                                field.Name = Preferences.GetEnvelopeFieldName(id);
                            template.EnvelopeFields.AddOrMerge(field);
                            break;
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Header")
                    return;
            }
        }

        /// <summary>
        /// Consumes a Document element up to its end tag and returns its ID child, or 1 when there
        /// is none. Identifying words and page belong to the owning template, so they are ignored
        /// when template is null, as they are for envelope documents.
        /// </summary>
        private int ReadDocument(XmlTextReader reader, Document d, Template template)
        {
            int sequentialId = 1;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "ID":
                            // Stored on the document and also returned, so callers can key their
                            // maps by it.
                            d.SequentialId = reader.ReadElementContentAsInt();
                            sequentialId = d.SequentialId;
                            break;
                        case "Name":
                            d.Name = reader.ReadString();
                            break;
                        case "Source":
                            d.Source = reader.ReadString();
                            break;
                        case "NumPages":
                            d.Pages = reader.ReadElementContentAsInt();
                            break;
                        case "TransformPdfFields":
                            d.TransformPdfFields = reader.ReadElementContentAsBoolean();
                            break;
                        case "SuppliedBySigner":
                            d.SuppliedBySigner = reader.ReadElementContentAsBoolean();
                            break;
                        case "AttachmentDescription":
                            d.AttachmentDescription = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                        case "AttachmentInstructions":
                            d.AttachmentInstructions = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                        case "IdentifyingWords":
                        {
                            if (template != null)
                                template.SetIdentifyingWords( reader.ReadString() );
                            break;
                        }
                        case "IdentifyingPage":
                        {
                            if (template != null)
                            {
                                int identifyingPage = reader.ReadElementContentAsInt();
                                // The file holds a 1-based page number and the template keeps a
                                // 0-based index. IdentifyingPage 3 becomes index 2, while 0 or a
                                // negative value leaves the index unchanged.
                                if (identifyingPage > 0)
                                    template.IdentifyingWordsPageIndex = (uint)(identifyingPage - 1);
                            }
                            break;
                        }
                        case "MatchBox":
                        {
                            // Each MatchBox child adds one box owned by this document, in file
                            // order.
                            Document.MatchBox mb = new Document.MatchBox( d );
                            readDocumentMatchBox( reader, mb );
                            d.MatchBoxes.Add( mb );
                            break;
                        }
                    }
                    // Element nodes skip the end-tag test below. Only a closing Document tag ends
                    // the loop, so nested elements with other names are passed over.
                    continue;
                }
                
                
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Document")
                    break;
            }

            return sequentialId;
        }

        /// <summary>
        /// Reads one EnvelopeField up to its end tag. Most children go into the API custom field,
        /// while Value goes onto the field itself. Returns the ID child, or 0 without one.
        /// </summary>
        private int ReadEnvelopeField(XmlTextReader reader, EnvelopeField envelopeField)
        {
            //We capture the old field ID number as a convenience for legacy compatibility purposes
            int oldID = 0;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "ID":
                            oldID = reader.ReadElementContentAsInt();
                            break;
                        case "CustomFieldType":
                            // Enum.Parse throws for a CustomFieldType name that is not defined.
                            envelopeField.ApiCustomField.CustomFieldType
                                = (CustomFieldType)
                                    Enum.Parse(typeof(CustomFieldType), reader.ReadElementContentAsString().TrimEnd(m_trimChars));
                            break;
                        case "ListItems":
                            envelopeField.ApiCustomField.ListItems = reader.ReadElementContentAsString().TrimEnd(m_trimChars);
                            break;
                        case "Name":
                            envelopeField.ApiCustomField.Name = reader.ReadElementContentAsString().TrimEnd(m_trimChars);
                            break;
                        case "Required":
                            // Required and Show are parsed as booleans and stored in string form,
                            // so 1 becomes "True" and 0 becomes "False".
                            envelopeField.ApiCustomField.Required = reader.ReadElementContentAsBoolean().ToString();
                            break;
                        case "Show":
                            envelopeField.ApiCustomField.Show = reader.ReadElementContentAsBoolean().ToString();
                            break;
                        case "Value":
                            envelopeField.Value = reader.ReadString().TrimEnd(m_trimChars);
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement &&
                         (reader.Name == "EnvelopeField"))
                    break;
            }

            return (oldID);
        }

        /// <summary>
        /// Fills a match box from integer children and returns at its closing MatchBox tag;
        /// non-integer content throws.
        /// </summary>
        private void readDocumentMatchBox( XmlTextReader reader, Document.MatchBox matchBox )
        {
            while( reader.Read() )
            {
                if( reader.NodeType == XmlNodeType.Element )
                {
                    switch( reader.Name )
                    {
                        case "PageNumber":
                            matchBox.PageNumber = reader.ReadElementContentAsInt();
                            break;
                        case "XPosition":
                            matchBox.X = reader.ReadElementContentAsInt();
                            break;
                        case "YPosition":
                            matchBox.Y = reader.ReadElementContentAsInt();
                            break;
                        case "Width":
                            matchBox.Width = reader.ReadElementContentAsInt();
                            break;
                        case "Height":
                            matchBox.Height = reader.ReadElementContentAsInt();
                            break;
                    }
                    continue;
                }

                if( reader.NodeType == XmlNodeType.EndElement && reader.Name == "MatchBox" )
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads one Recipient and returns its ID child, or 1 without one. The locked and required
        /// attributes are taken first, while the reader is still on the Recipient element; missing
        /// or invalid values mean false.
        /// </summary>
        private int ReadRecipient(XmlTextReader reader, Recipient r)
        {
            int sequentialId = 1;

            bool bLocked = false;
            if (!bool.TryParse(reader.GetAttribute("locked"), out bLocked))
                bLocked = false;

            // We want to mark them as not dirty even though we read in recipient data below.
            r.SuppressDirtyEvents = true;
            r.Locked = bLocked;
            
            bool required = false;
            if (!bool.TryParse(reader.GetAttribute("required"), out required))
                required = false;
            r.Required = required;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "ID":
                            sequentialId = reader.ReadElementContentAsInt();
                            r.SequentialId = sequentialId;
                            break;
                        case "UserName":
                            r.Name = reader.ReadString();
                            break;
                        case "LockedUserName":
                            r.LockedUserName = reader.ReadElementContentAsBoolean();
                            break;
                        case "Email":
                            r.Email = reader.ReadString();
                            break;
                        case "LockedEmail":
                            r.LockedEmail = reader.ReadElementContentAsBoolean();
                            break;
                        case "SignerName":
                            r.SignerName = reader.ReadString();
                            break;
                        case "RoleName":
                            r.RoleName = reader.ReadString();
                            break;
                        case "BulkRecipient":
                            r.BulkRecipient = reader.ReadElementContentAsBoolean();
                            // Sets the instance flag that MakeEnvelopeValid checks before keeping
                            // BulkRecipientFilename.
                            if (r.BulkRecipient)
                                m_foundBulkRecipient = true;
                            break;
                        case "BulkRecipientNumber":
                            r.BulkRecipientNumber = reader.ReadElementContentAsInt();
                            break;
                        case "RoutingOrder":
                        {
                            int routingOrder = reader.ReadElementContentAsInt();
                            // RoutingOrder must fit a ushort and start at 1, so out-of-range
                            // values fall back to 1. Both 0 and 70000 become 1, while 65535 is
                            // kept.
                            if (routingOrder < 1 || routingOrder > 65535)
                                routingOrder = 1;
                            r.RoutingOrder = (ushort)routingOrder;
                            break;
                        }
                        case "Type":
                        {
                            // Enum.Parse throws ArgumentException for a type name not in
                            // RecipientTypeCode.
                            r.RecipientType =
                                (DocuSignApi.RecipientTypeCode)
                                Enum.Parse(typeof (DocuSignApi.RecipientTypeCode), reader.ReadString());                            
                            break;
                        }
                        case "AccessCode":
                            r.AccessCode = reader.ReadString();
                            break;
                        case "LockedAccessCode":
                            r.LockedAccessCode = reader.ReadElementContentAsBoolean();
                            break;
                        case "RequireIDLookup":
                            r.RequireIdLookup = reader.ReadElementContentAsBoolean();
                            break;
                        case "TemplateRequiresIDLookup":
                            r.TemplateRequiresIdLookup = reader.ReadElementContentAsBoolean();
                            break;
                        case "RequireAccessCode":
                            r.RequireAccessCode = reader.ReadElementContentAsBoolean();
                            break;
                        case "Note":
                            r.Note = reader.ReadString();
                            break;
                        case "Tab":
                        {
                            Tab t = new Tab(r);
                            r.Tabs.Add(t);
                            // Tabs inside a recipient keep only their raw ids; for templates,
                            // PatchTemplateIds links them afterwards.
                            ReadTab(reader, t);
                            break;
                        }
                        case "AnchorTab":
                        {
                            Tab t = new Tab(r);
                            r.Tabs.Add(t);
                            ReadTab(reader, t);
                            t.Anchored = true;
                            break;
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Recipient")
                    break;
            }

            r.SuppressDirtyEvents = false;

            return sequentialId;
        }

        /// <summary>
        /// Public entry for reading one tab on its own. It discards the document and recipient ids,
        /// which remain on the tab as SequentialDocId and SequentialRecipientId when their children
        /// are present.
        /// </summary>
        public static void ReadTab(XmlTextReader reader, Tab t)
        {
            int documentSequentialId = 1;
            int recipientSequentialId = 1;
            ReadTab(reader, t, out documentSequentialId, out recipientSequentialId);
        }

        /// <summary>
        /// Reads the tab's attributes, then its children up to the closing Tab or AnchorTab tag.
        /// docId and recipId start at 1 and keep that value if the child is missing.
        /// </summary>
        private static void ReadTab(XmlTextReader reader, Tab t, out int docId, out int recipId)
        {
            docId = 1;
            recipId = 1;

            bool required = false;
            if (!bool.TryParse(reader.GetAttribute("required"), out required))
                required = false;
            t.Required = required;

            bool locked = false;
            if (!bool.TryParse(reader.GetAttribute("locked"), out locked))
                locked = false;
            t.Locked = locked;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "DocumentID":
                            try
                            {
                                // The empty catch leaves docId at its current value when the
                                // content is not an integer, and SequentialDocId is still set to
                                // that value.
                                docId = reader.ReadElementContentAsInt();
                            }
                            catch { }
                            t.SequentialDocId = docId;
                            break;
                        case "RecipientID":
                            try
                            {
                                // Same fallback as DocumentID: non-integer content leaves recipId
                                // unchanged.
                                recipId = reader.ReadElementContentAsInt();
                            }
                            catch { }
                            t.SequentialRecipientId = recipId;
                            break;
                        case "Name":
                            t.Name = reader.ReadString();
                            break;
                        case "PageNumber":
                            t.PageNumber = reader.ReadElementContentAsInt();
                            break;
                        case "XPosition":
                            t.X = reader.ReadElementContentAsInt();
                            break;
                        case "YPosition":
                            t.Y = reader.ReadElementContentAsInt();
                            break;
                        case "Type":
                        {
                            t.TabType = (TabTypeCode) Enum.Parse(typeof (TabTypeCode), reader.ReadString());
                            break;
                        }
                        case "Value":
                            t.Value = reader.ReadString();
                            break;
                        case "TabLabel":
                            t.Label = reader.ReadString();
                            break;
                        case "AnchorTabString":
                            t.AnchorTabString = reader.ReadString();
                            break;
                        case "XOffset":
                            // Anchor offsets are read as doubles, unlike the integer page
                            // positions above.
                            t.AnchorXOffset = reader.ReadElementContentAsDouble();
                            break;
                        case "YOffset":
                            t.AnchorYOffset = reader.ReadElementContentAsDouble();
                            break;
                        case "Unit":
                            // Turning the unit text into a code is left to
                            // Tab.UnitTypeCodeFromString.
                            t.AnchorUnit = Tab.UnitTypeCodeFromString(reader.ReadElementContentAsString());
                            break;
                        case "StartPageNumber":
                            t.AnchoredTabPageRange.StartPage = reader.ReadElementContentAsInt();
                            break;
                        case "EndPageNumber":
                            t.AnchoredTabPageRange.EndPage = reader.ReadElementContentAsInt();
                            break;
                        case "ScaleValue":
                            t.ScaleValue = reader.ReadElementContentAsDecimal();
                            break;
                        case "CustomTabType":
                        {
                            t.CustomTabType = (CustomTabType) Enum.Parse(typeof (CustomTabType), reader.ReadString());                            
                            break;
                        }
                        case "CustomTabWidth":
                            // Width is stored as the form field Length and height as NumLines.
                            t.FormFieldProperties.Length = reader.ReadElementContentAsInt();
                            break;
                        case "CustomTabHeight":
                            t.FormFieldProperties.NumLines = reader.ReadElementContentAsInt();
                            break;
                        case "CustomTabRequired":
                            t.FormFieldProperties.Required = reader.ReadElementContentAsBoolean();
                            break;
                        case "CustomTabLocked":
                            t.FormFieldProperties.Locked = reader.ReadElementContentAsBoolean();
                            break;
                        case "CustomTabDisableAutoSize":
                            t.FormFieldProperties.DisableAutoSize = reader.ReadElementContentAsBoolean();
                            break;
                        case "CustomTabValidationPattern":
                            // Validation and list strings are trimmed at both ends.
                            t.FormFieldProperties.ValidationPattern = reader.ReadElementContentAsString().Trim();
                            break;
                        case "CustomTabValidationMessage":
                            t.FormFieldProperties.ValidationMessage = reader.ReadElementContentAsString().Trim();
                            break;
                        case "CustomTabListItems":
                            t.FormFieldProperties.ListItems = reader.ReadElementContentAsString().Trim();
                            break;
                        case "CustomTabListValues":
                            t.FormFieldProperties.ListValues = reader.ReadElementContentAsString().Trim();
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // Either closing tag ends the tab; the break and the return have the same
                    // effect here.
                    if (reader.Name == "Tab")
                        break;
                    if (reader.Name == "AnchorTab")
                        return;
                }
            }
        }

        /// <summary>
        /// Reads reminder and expiration settings until the closing Notification tag. Delay,
        /// frequency and expiry values are kept as trimmed strings and are not parsed.
        /// </summary>
        private static void ReadNotification(XmlTextReader reader, Notification notification)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "UseAccountDefaults":
                            notification.UseAccountDefaults = reader.ReadElementContentAsBoolean();
                            // Records that the file supplied this value, separately from the value
                            // itself.
                            notification.UseAccountDefaultsSpecified = true;
                            break;
                        case "ReminderEnabled":
                            notification.Reminders.ReminderEnabled = reader.ReadElementContentAsBoolean();
                            break;
                        case "ReminderDelay":
                            notification.Reminders.ReminderDelay = reader.ReadElementContentAsString().Trim();
                            break;
                        case "ReminderFrequency":
                            notification.Reminders.ReminderFrequency = reader.ReadElementContentAsString().Trim();
                            break;
                        case "ExpireEnabled":
                            notification.Expirations.ExpireEnabled = reader.ReadElementContentAsBoolean();
                            break;
                        case "ExpireAfter":
                            notification.Expirations.ExpireAfter = reader.ReadElementContentAsString().Trim();
                            break;
                        case "ExpireWarn":
                            notification.Expirations.ExpireWarn = reader.ReadElementContentAsString().Trim();
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Notification")
                    return;
            }
        }

        /// <summary>
        /// Copies the four record ids under this section, each trimmed, until its closing tag;
        /// other children are ignored.
        /// </summary>
        private void ReadSalesforce(XmlTextReader reader, Envelope envelope)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "SFAccountId":
                            envelope.SFAccountId = reader.ReadElementContentAsString().Trim();
                            break;
                        case "SFContractId":
                            envelope.SFContractId = reader.ReadElementContentAsString().Trim();
                            break;
                        case "SFOpportunityId":
                            envelope.SFOpportunityId = reader.ReadElementContentAsString().Trim();
                            break;
                        case "SFCaseId":
                            envelope.SFCaseId = reader.ReadElementContentAsString().Trim();
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Salesforce")
                    return;
            }
        }

        /// <summary>
        /// Set by ReadRecipient for any bulk recipient, including ones inside pre-tagged documents
        /// or overlays, and read by MakeEnvelopeValid.
        /// </summary>
        private bool m_foundBulkRecipient = false;
        
        /// <summary>
        /// Characters stripped by the TrimEnd calls: carriage return, line feed, tab and space.
        /// Leading whitespace is kept.
        /// </summary>
        static char[] m_trimChars = { '\r', '\n', '\t', ' ' };
    }
}
