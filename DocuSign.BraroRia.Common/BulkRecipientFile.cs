using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace DocuSign.BraroRia.Common
{
    // This class contains the fields of a bulk configuration file
    // A bulk configuration file is a comma separated variable (csv) formatted file
    // The first line should be headers with each column header containing a column name.
    public class BulkRecipientFile
    {
        /// <summary>
        /// Upper bound on list.Count, which counts envelopes, checked after each row; exceeding it
        /// ends the parse with code 1.
        /// </summary>
        private uint m_maxRecipients = Preferences.BulkSendingLimit;
        private string m_errorString;
        private Envelope m_envelope = null;
        /// <summary>
        /// Column index to normalized header name, filled from the first line; ParseLine reads
        /// cells in this index order and Summary reads it again.
        /// </summary>
        private Dictionary<uint, string> columnsInfo = null;
        /// <summary>
        /// Envelope number to summary value, set only on a successful parse; Summary reads it and
        /// fails if it was never set.
        /// </summary>
        private Dictionary<int, int> envelopesInfo = null;

        public BulkRecipientFile()
        {
        }

        public BulkRecipientFile(Envelope envelope)
        {
            m_envelope = envelope;
        }

        public uint MaxRecipients { get { return m_maxRecipients; } }
        public string ErrorString { get { return m_errorString; } }

        // First 11 are constant types, others words when on list in 'Data type' column
        // Types beyond the first 11, come after the EnvelopeField locator and then are
        //  NOT case sensitive
        public static string[] ColumnNames = { "envelopenumber", "recipientnumber", "name", "email", "subject", "message", "accesscode", "note", "idcheck", "routing order", "envelope field", "form field data - anything other header here" };
        /// <summary>
        /// Order must match ColumnNames, since every lookup indexes ColumnNames by these values.
        /// </summary>
        public enum ColumnTypes { EnvelopeNumber, RecipientNumber, Name, Email, Subject, Message, AccessCode, Note, IdCheck, RoutingOrder, EnvelopeField, CustomTabData } ;

        /// <summary>
        /// A whole-name match ignores case, but the prefix test for numbered envelope fields is
        /// case sensitive; headers are lowercased before they get here.
        /// </summary>
        public static bool IsValidColumnName(string name)
        {
            foreach (string i in ColumnNames)
                if (i.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            // "envelope field3" passes because the rest parses as an int; "envelope fieldx" does
            // not.
            if (name.StartsWith(ColumnNames[(int)ColumnTypes.EnvelopeField]))    // accept envfield1, 2, ..., N
            {
                int n;
                if (Int32.TryParse(name.Substring(ColumnNames[(int) ColumnTypes.EnvelopeField].Length), out n))
                    return true;
            }
            return false;
        }

        public static string ValidColumnNamesAsString
        {
            get
            {
                string ret = "";
                foreach (string i in ColumnNames)
                    ret += "'" + i + "', ";
                return ret.TrimEnd(',', ' ');
            }
        }

        // Read the configuration file and fill the passed in list with BulkEnvelopeData objects
        // Does not clear the list -- so the list can contain previously imported files
        // Important: This does not check that enveloepNumbers are unique in the list or consequent
        // Returns:  zero on success.
        //           one if there was a file access or a file error
        //           two if recipientNumber repeats within an envelope
        public int Parse(string filename, BulkEnvelopesDataCollection list)
        {
            // On any failure the list is cleared, so envelopes from files imported earlier are
            // lost as well.
            int retval = ParseInternal(filename, list);
            if (retval != 0)
                list.Clear();
            return retval;
        }

        private int ParseInternal(string filename, BulkEnvelopesDataCollection list)
        {
            m_errorString = null;

            // is the file there?
            FileInfo fi = GetFileInfo(filename);
            if (fi == null)
            {
                m_errorString = Properties.Resources.BulkFile_Missing;
                return 1;
            }

            // parse the headers
            bool headersExist = false;
            try
            {
                // Headers are read with a separate reader before the data pass, so the file is
                // opened twice.
                columnsInfo = GetCSVFileColumnsInfo(filename, out headersExist);
                if (headersExist)
                {
                    // envelopenumber and recipientnumber are both necessary for backward compatibility and ease-of-data-entry
                    var ennumberExists = columnsInfo.ContainsValue(ColumnNames[(int) ColumnTypes.EnvelopeNumber]);
                    var recnumberExists = columnsInfo.ContainsValue(ColumnNames[(int) ColumnTypes.RecipientNumber]);
                    // Either both numbering columns or neither; with only one, rows could not be
                    // grouped consistently.
                    if (ennumberExists ^ recnumberExists)
                    {
                        m_errorString = Properties.Resources.BulkFile_EnvelopeAndRecipientNumberBoth;
                        return 15;
                    }
                }
            }
            catch (ArgumentException)
            {
                m_errorString = "Duplicate Column";
                return 4;
            }
            catch (IOException)
            {
                m_errorString = Properties.Resources.BulkFile_CannotOpen;
                return 6;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.GetType().ToString());
                System.Console.WriteLine(e);
                m_errorString = e.Message;
                return 5;
            }

            StreamReader sr;
            try
            {
                // Code page 1252 is the fallback; the true flag lets a byte order mark pick the
                // encoding instead.
                sr = new StreamReader(filename, Encoding.GetEncoding(1252), true);
            }
            catch
            {
                m_errorString = Properties.Resources.BulkFile_CannotOpen;
                return 1;
            }

            try
            {
                // Disposes the reader on every return inside the loop, including error returns.
                using (sr)
                {
                    // One-based and counts data rows only, so with a header row it is one below
                    // the physical line in the file.
                    uint currentLineNumber = 1;

                    // Should we skip the first line?
                    if (headersExist)
                        readCSVLine(sr);

                    int envelopeNumber = 1;
                    int bulkRecipientNumber = 1;
                    string line;
                    Recipient.OneNameEmailBulk recipient;

                    // ok, parse all the rows here
                    while (true)
                    {
                        envelopeNumber = 1;
                        bulkRecipientNumber = 1;

                        line = readCSVLine(sr);
                        if (line == null)
                            break;
                        line = line.Trim();
                        // A blank row ends the file only if nothing but blank rows follows; data
                        // after a gap is an error.
                        if (line.Length == 0)
                        {
                            if (CheckForMoreCharacters(sr) == 0)
                                break;

                            SetErrorString(currentLineNumber, line);
                            return 1;
                        }

                        // Without numbering columns each row becomes its own envelope, numbered by
                        // its row.
                        recipient = ParseLine(line, currentLineNumber, columnsInfo, out envelopeNumber, out bulkRecipientNumber);
                        if (recipient == null)
                        {
                            SetErrorString(currentLineNumber, line);
                            return 1;
                        }

                        // add the envelope if this is the first time we've seen the envelope number
                        if (!list.ContainsEnvelopeWithNumber(envelopeNumber))
                            list.Add(new BulkEnvelopeData(envelopeNumber));
                        
                        int bulkMessageMaxLen = Preferences.MaxEmailMessageLength;
                        // Name, email, access code, note, subject, envelope fields and custom tab
                        // data are capped at 100 characters, custom tab labels at 255.
                        int columnTextMaxLen = 100;
                        int envelopeFieldTextMaxLen = 255;

                        // check message length limit
                        if (!string.IsNullOrEmpty(recipient.BulkMessage) && recipient.BulkMessage.Length > bulkMessageMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_MessageTooLong, currentLineNumber, bulkMessageMaxLen);
                            return 2;
                        }
                        
                        // check column length limits
                        if (!string.IsNullOrEmpty(recipient.Name) && recipient.Name.Length > columnTextMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "Name", columnTextMaxLen, currentLineNumber);
                            return 3;
                        }
                        if (!string.IsNullOrEmpty(recipient.Email) && recipient.Email.Length > columnTextMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "Email", columnTextMaxLen, currentLineNumber);
                            return 4;
                        }
                        if (!string.IsNullOrEmpty(recipient.AccessCode) && recipient.AccessCode.Length > columnTextMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "AccessCode", columnTextMaxLen, currentLineNumber);
                            return 5;
                        }
                        if (!string.IsNullOrEmpty(recipient.Note) && recipient.Note.Length > columnTextMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "Note", columnTextMaxLen, currentLineNumber);
                            return 10;
                        }
                        if (!string.IsNullOrEmpty(recipient.BulkSubject) && recipient.BulkSubject.Length > columnTextMaxLen)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "Subject", columnTextMaxLen, currentLineNumber);
                            return 6;
                        }
                        if (recipient.BulkEnvelopeFields != null)
                        {
                            foreach (string ef in recipient.BulkEnvelopeFields)
                                if (!string.IsNullOrEmpty(ef) && ef.Length > columnTextMaxLen)
                                {
                                    m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, "Envelope Field", columnTextMaxLen, currentLineNumber);
                                    return 7;
                                }
                        }
                        foreach (BulkCustomTabData d in recipient.BulkCustomTabsData)
                        {
                            if (!String.IsNullOrEmpty(d.Label) && d.Label.Length > envelopeFieldTextMaxLen)
                            {
                                m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, d.Label, envelopeFieldTextMaxLen, currentLineNumber);
                                return 8;

                            }
                            if (!String.IsNullOrEmpty(d.Data) && d.Data.Length > columnTextMaxLen)
                            {
                                m_errorString = String.Format(Properties.Resources.BulkFile_ColumnTooLong, d.Label, columnTextMaxLen, currentLineNumber);
                                return 9;
                            }

                            // verify that the value matches the mask
                            foreach (Tab cur in m_envelope.GetCustomTabsWithLabel(d.Label, true, true))
                            {
                                if (!cur.FormFieldProperties.IsValidValue(d.Data))
                                {
                                    m_errorString = String.Format(Properties.Resources.BulkFile_ValueNotValidForMask, d.Data, d.Label, cur.FormFieldProperties.DefaultName, currentLineNumber);
                                    return 11;
                                }
                            }
                        }

                        // add the recipient to the appropriate envelope
                        // Note: adding with a bulkRecipientNumber, allows out of order, but not
                        //   duplicates, i.e. bulkRecipientNumber ths an unsigned short
                        list.GetEnvelopeWithNumber(envelopeNumber).Add(recipient, (ushort)bulkRecipientNumber);

                        // With 3 envelopes listed, envelope number 5 fails here; numbers must not
                        // skip past the envelopes seen so far.
                        if (list.Count < envelopeNumber)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_EnvelopeNumbersNotConsequent, currentLineNumber);
                            return 12;
                        }

                        // Incremented only after a row is accepted, so error messages cite the row
                        // that failed.
                        currentLineNumber++;

                        if (list.Count > m_maxRecipients)
                        {
                            m_errorString = String.Format(Properties.Resources.BulkFile_TooBig, m_maxRecipients);
                            return 1;
                        }
                    }
                }
                // Reached when the file holds only a header row or only blank rows.
                if (list.Count == 0)
                {
                    m_errorString = Properties.Resources.BulkFile_NoRecipients;
                    return 3;
                }
            }
            catch (BulkRecipientFileException e)
            {
                m_errorString = e.Message;
                return 14;
            }

            // generate this once for performance reasons
            this.envelopesInfo = list.GetEnvelopeSummary();

            return 0;
        }


        // Returns null if filename is empty, or the file does not exist
        private FileInfo GetFileInfo(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                return null;

            FileInfo fi;
            // The FileInfo constructor throws on malformed paths; those are treated as a missing
            // file.
            try
            {
                fi = new FileInfo(filename);
            }
            catch
            {
                return null;
            }

            if (!fi.Exists)
                return null;

            return fi;
        }

        private Recipient.OneNameEmailBulk ParseLine(string line, uint lineNumber, Dictionary<uint, string> columnsInfo, out int envelopeNumber, out int bulkRecipientNumber)
        {
            string name = "";
            string email = "";
            string accessCode = "";
            string note = "";
            string message = "";
            string subject = "";
            ushort routingOrder = 0;
            // Sized by the largest envelope field number in the headers; "envelope field3" alone
            // gives three slots.
            string[] envelopeFieldData = new string[GetBulkEnvelopeFieldsCount()];
            bool requiresIdCheck = false;
            List<BulkCustomTabData> customTabsData = new List<BulkCustomTabData>();

            // By default the (csv) envelope number is the same as line number -- makes each line a new envelope
            // By default the (csv) recipient number is 1 -- works well with envelope number above
            envelopeNumber = (int) lineNumber;
            bulkRecipientNumber = 1;

            try
            {
                uint startIndex = 0;
                string lineColumnValue;
                // Keys run 0..Count-1 with no gaps, so indexing by i finds every header in order.
                for (uint i = 0; i < columnsInfo.Count; i++)
                {
                    string columnName = columnsInfo[i];
                    lineColumnValue = OneColumn(line, lineNumber, startIndex, out startIndex);
                    // An empty cell is skipped for optional columns, but an empty name or email
                    // rejects the row.
                    if (string.IsNullOrEmpty(lineColumnValue))
                        if (!columnName.Equals(ColumnNames[(int)ColumnTypes.Name])
                            && !columnName.Equals(ColumnNames[(int)ColumnTypes.Email]))
                            continue;
                        else
                            return null;

                    if (columnName.Equals(ColumnNames[(int)ColumnTypes.Name]))
                        name = lineColumnValue;
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.Email]))
                        email = lineColumnValue;
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.AccessCode]))
                        accessCode = lineColumnValue;
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.RoutingOrder]))
                        routingOrder = ushort.Parse(lineColumnValue);
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.Message]))
                    {
                        // Lone line feeds become CRLF; the second replace restores cells that
                        // already held CRLF, which would otherwise read CR CR LF.
                        message = lineColumnValue.Replace("\n", "\r\n");
                        message = message.Replace("\r\r", "\r");
                    }
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.Subject]))
                        subject = lineColumnValue;
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.Note]))
                        note = lineColumnValue;
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.IdCheck]))
                        requiresIdCheck = (lineColumnValue.ToUpper().Trim().Equals("X"));
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.EnvelopeNumber]))
                        envelopeNumber = int.Parse(lineColumnValue.Trim());
                    else if (columnName.Equals(ColumnNames[(int)ColumnTypes.RecipientNumber]))
                        bulkRecipientNumber = int.Parse(lineColumnValue.Trim());
                    else if (m_envelope != null)  // envelope Name Mapping
                    {
                        // Envelope fields and custom tabs are mapped only when an envelope is
                        // attached; otherwise such columns are ignored.
                        if (columnName.StartsWith(ColumnNames[(int)ColumnTypes.EnvelopeField], StringComparison.InvariantCultureIgnoreCase))
                        {   // EnvelopeField1, ... EnvelopeFieldN
                            // Header numbers are one-based; "envelope field0" gives index -1 and
                            // throws, ending in the IndexOutOfRange catch.
                            int eFieldIndex = (int.Parse(columnName.Substring(ColumnNames[(int)ColumnTypes.EnvelopeField].Length)) - 1);
                            if (eFieldIndex < envelopeFieldData.Length)
                                envelopeFieldData[eFieldIndex] = lineColumnValue.Trim();
                        }
                        else
                        {   // Check if this is a Custom Form Field Header Name
                            // Header names were lowercased, so a case-sensitive match works only
                            // for lowercase tab labels.
                            if (m_envelope.ContainsCustomTab(columnName, true, true))   // data tabs, and case sensitive
                                customTabsData.Add(new BulkCustomTabData(columnName, lineColumnValue));
                        }    // ignore remaining Headers / columns
                    } 
                }

                // sanity check
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(email))
                    return null;

                if (!Recipient.IsValidEmail(email))
                {
                    SetErrorString(lineNumber, line);
                    return null;
                }

                return new Recipient.OneNameEmailBulk(name, email, "", routingOrder, accessCode, requiresIdCheck, note, subject, message, envelopeFieldData, customTabsData);

            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            catch (Exception)
            {
                SetErrorString(lineNumber, line);
                return null;
            }
        }


        // This one routine knows how to parse out one column (name or email) from the passed in line.
        // The passed in fails are to support strings containing multiple comma separated columns, the
        // startIndex paramter tells us were to start looking, and the nextRecipientIndex passed out
        // tells us where the next column name starts.
        private string OneColumn(string line, uint lineNumber, uint startIndex, out uint nextColumnIndex)
        {
            nextColumnIndex = startIndex;
            // Asking for a column past the end of the line marks the row as having too few cells.
            if (line == null || line.Length < startIndex+1)
            {
                SetErrorString(lineNumber, line == null ? "" : line);
                return null;
            }

            string retVal;
            uint secondQuotePos;
            if (line[(int) startIndex] == '"')  // quoted string?
            {
                startIndex++;
                secondQuotePos = FindEndQuote(line, startIndex);
                // An unclosed quote or an empty quoted value such as "" is rejected.
                if (secondQuotePos == line.Length || startIndex >= secondQuotePos)
                {
                    SetErrorString(lineNumber, line);
                    return null;
                }

                retVal = Substring(line, startIndex, secondQuotePos).Trim();
                retVal = RemoveQuotePairs(retVal);
                // A quoted value must be non-empty and no longer than the maximum email message
                // length.
                if (retVal.Length == 0 || retVal.Length > Preferences.MaxEmailMessageLength)
                {
                    SetErrorString(lineNumber, line);
                    nextColumnIndex = secondQuotePos + 1;
                    return null;
                }

                // ensure that if there is a next column that we end with a comma to seperate
                nextColumnIndex = FindChar(line, ',', secondQuotePos + 1);
                if (nextColumnIndex != line.Length)
                {
                    nextColumnIndex = nextColumnIndex + 1;    // past the comma
                    // Only spaces may sit between the closing quote and the comma; "a"x,b fails
                    // here.
                    string separator = Substring(line, secondQuotePos + 1, nextColumnIndex);
                    if (separator == null || separator.Trim() != ",")
                    {
                        SetErrorString(lineNumber, line);
                        return null;
                    }
                }
            }
            else // non-quoted string
            {
                // With no comma left the line length comes back, so the last cell runs to the end
                // of the line.
                secondQuotePos = FindChar(line, ',', startIndex);
                // Equal to startIndex means the cell is empty, as in ",,"; the caller then treats
                // the column as empty.
                if (secondQuotePos <= startIndex)
                {    // comma is missing -- bad format
                    nextColumnIndex = secondQuotePos + 1;   // past the comma
                    SetErrorString(lineNumber, line);
                    return null;
                }

                retVal = Substring(line, startIndex, secondQuotePos).Trim();
                if (retVal.Length == 0 || retVal.Length > Preferences.MaxEmailMessageLength)
                {
                    if (secondQuotePos+1 < line.Length)
                        nextColumnIndex = secondQuotePos + 1;
                    SetErrorString(lineNumber, line);
                    return null;
                }
                
                // check that we don't have any quotes in there
                if (retVal.Contains("\""))
                {
                    SetErrorString(lineNumber, line);
                    return null;
                }

                nextColumnIndex = secondQuotePos + 1;
            }
            return retVal;
        }

        private string RemoveQuotePairs(string name)
        {
            StringBuilder sb = new StringBuilder(name);
            // CSV escapes a quote inside a quoted value as two quotes.
            sb.Replace("\"\"", "\"");
            return sb.ToString();
        }

        // This returns the position of one past the name in the line string.
        // Note: the startIndex indexes one past the opening quotes in the string.
        // Note: 'Hello, "I'm here".',
        private uint FindEndQuote(string line, uint startIndex)
        {
            uint firstQuotePos = FindChar(line, '"', startIndex);
            if (firstQuotePos == line.Length)       // no quotes, so length of line is last char
                return (uint)line.Length;
            if (firstQuotePos + 1 == line.Length)   // no char after the quote, but it is last char
                return firstQuotePos;
            // A doubled quote is an escaped quote, so the search continues after the pair.
            if (line[(int)firstQuotePos+1] == '"')  // check for case where we have two quotes in a row,
            {
                firstQuotePos += 2;
                return FindEndQuote(line, firstQuotePos);
            }
            else
                return firstQuotePos;
        }




        // Returns the position up until the character we are looking for
        // if the character is not in the passed in line, then return a long enough number
        // to make Substr work.
        // Note: (line.length must be greate than any possible return value)
        private uint FindChar(string line, char character, uint startIndex)
        {
            // Returning the line length for "not found" lets callers use it as an exclusive end
            // index.
            int last = line.IndexOf(character, (int)startIndex);
            if (last == -1)            // not found, return a big number
                return (uint)line.Length;
            else
                return (uint)last;
        }

        // this version asumes endIndex is bigger than startIndex + 1
        private string Substring(string line, uint startIndex, uint endIndex)
        {
            if (endIndex <= startIndex)
                return null;
            else
                return line.Substring((int)startIndex, (int)endIndex - (int)startIndex);
        }



        // Continue to read until there are no more characters in the stream.
        // Check if there are any standing characters other than whitsepace.
        // Returns:  zero if not more characters exist.
        //           1 if we found characters.
        private int CheckForMoreCharacters(StreamReader streamReader)
        {
            string line;
            do
            {
                line = readCSVLine(streamReader);
                if (line == null)       // EOF?
                    return 0;
                line = line.Trim();
            } while (line.Length == 0);
            return 1;
        }

        private void SetErrorString(uint currentLineNumber, string line)
        {
            // Long lines are cut to 40 characters plus "..." for the message.
            if (line.Length > 40)
                line = line.Substring(0, 40) + "...";
            m_errorString = String.Format(Properties.Resources.BulkFile_Invalid, currentLineNumber, line);
        }


        private Dictionary<uint, string> GetCSVFileColumnsInfo(string filename, out bool headersExist)
        {
            headersExist = true;
            Dictionary<uint, string> columnHeaders = new Dictionary<uint, string>();

            // open the filee
            using (StreamReader sr = new StreamReader(filename, Encoding.GetEncoding(1252), true))
            {
                // must at least be one line in order to have headers
                if (sr.BaseStream.Length == 0)
                    throw new Exception(Properties.Resources.BulkFile_Empty);

                //Read the first line which is hopefully the columns headers
                string line = readCSVLine(sr);
                uint startIndex = 0;
                uint nextIndex;
                uint headerNumber = 0;
                while (true)
                {
                    string headerName = OneColumn(line, 0, startIndex, out nextIndex);
                    // OneColumn leaves nextIndex unchanged on end of line, which ends the header
                    // loop.
                    if (nextIndex <= startIndex)
                        break;
                    if (string.IsNullOrEmpty(headerName))
                        throw new Exception(String.Format(Properties.Resources.BulkFile_InvalidColumnName, headerName, ValidColumnNamesAsString));

                    // standardize the name
                    headerName = headerName.ToLowerInvariant().Trim();
                    // Quote and apostrophe characters are stripped so that 'name' and name match.
                    headerName = headerName.Replace("'", "");   // if name has an apostrophe -- remove it
                    headerName = headerName.Replace("\"", "");  // if name has quotes (") -- remove them

                    columnHeaders.Add(headerNumber++, headerName);
                    startIndex = nextIndex;
                }

                // Make sure we have enough columns
                if (columnHeaders.Count < 2)
                {
                    throw new Exception(String.Format(Properties.Resources.BulkFile_NoColumns, ColumnNames[(int)ColumnTypes.Name], ColumnNames[(int)ColumnTypes.Email])); // + Name, Email
                }

                //Check the header names
                bool allAreValid = true;
                foreach (uint n in columnHeaders.Keys)
                    if (!IsValidColumnName(columnHeaders[n]))
                        allAreValid = false;

                // if there are only two unrecognized columns, the first line is data: treat the columns as name and email
                if (!allAreValid && columnHeaders.Count == 2)
                {
                    headerNumber = 0;
                    if (!Recipient.IsValidEmail(columnHeaders[headerNumber]))
                        columnHeaders[headerNumber] = ColumnNames[(int)ColumnTypes.Name];
                    headerNumber++;
                    if (Recipient.IsValidEmail(columnHeaders[headerNumber]))
                        columnHeaders[headerNumber] = ColumnNames[(int)ColumnTypes.Email];
                    // The first line is read again as a data row.
                    headersExist = false;
                }


                // Make sure we have a name and an email column
                bool nameIsPresent = false;
                bool emailIsPresent = false;
                string currColumnName;
                foreach (uint n in columnHeaders.Keys)
                {
                    currColumnName = columnHeaders[n];
                    if (currColumnName.Equals(ColumnNames[(int)ColumnTypes.Name]))
                        nameIsPresent = true;
                    if (currColumnName.Equals(ColumnNames[(int)ColumnTypes.Email]))
                        emailIsPresent = true;
                }
                if (!nameIsPresent)
                    throw new Exception(Properties.Resources.BulkFile_ColumnNameIsMandatory);
                if (!emailIsPresent)
                    throw new Exception(Properties.Resources.BulkFile_ColumnEmailIsMandatory);

                //Check that all columns have unique names. Case insensitive.
                for (uint i = 0; i < columnHeaders.Count; i++)
                    for (uint j = 0; j < columnHeaders.Count; j++)
                        if (columnHeaders[i].Equals(columnHeaders[j], StringComparison.InvariantCultureIgnoreCase))
                            if (i != j)
                                throw new Exception(String.Format(Properties.Resources.BulkFile_DuplicateColumnsNotAllowed, columnHeaders[i]));
            }
            return columnHeaders;
        }


        private string readCSVLine(StreamReader streamReader)
        {
            StringBuilder sb = new StringBuilder();
            int numQuotes = 0;
            while (true)
            {
                // Reads one character at a time so quote state is tracked across line breaks; a
                // new line inside quotes stays in the cell.
                char[] readCharBuffer = new char[1];
                if (streamReader.Read(readCharBuffer, 0, 1) <= 0)
                    break;
                char charRead = readCharBuffer[0];
                if (charRead == '"')
                    numQuotes++;
                if (charRead == '\r')       // Always ignore carriage returns
                    continue;
                // An odd quote count means the line feed lies inside a quoted cell.
                if ((charRead == '\n') && ((numQuotes % 2) != 1))     // ignore <return>s inside quotes
                    return sb.ToString();
                sb.Append(charRead);
            }
            // Null only at end of stream with nothing read; a blank line returns an empty string.
            if (sb.Length == 0)
                return null;

            return sb.ToString();
        }


        private int GetBulkEnvelopeFieldsCount()
        {
            int n = 0;

            foreach (string headerName in columnsInfo.Values)
            {
                if (headerName.StartsWith(ColumnNames[(int)ColumnTypes.EnvelopeField], StringComparison.InvariantCultureIgnoreCase))
                {
                    // "envelope field" with no number adds no slot; headers reaching here have passed
                    // a prefix and number check only when valid.
                    int ind;
                    if (int.TryParse(headerName.Substring(ColumnNames[(int)ColumnTypes.EnvelopeField].Length), out ind) && ind > n)
                        n = ind;
                }
            }
            return n;
        }


        // This summary shows all the envelopes' info.
        public string Summary
        {
            get
            {
                string columnNames = "";
                string customDataColumnNames = "";
                string unmappedHeaderNames = "";
                string informationMessage = "";

                foreach (uint key in columnsInfo.Keys)
                {
                    string columnName = columnsInfo[key];
                    if (IsValidColumnName(columnName))
                        columnNames += "'" + columnName + "', ";
                    else if (m_envelope != null && m_envelope.ContainsCustomTab(columnName, true, true))    // data tabs & case sensitive
                        customDataColumnNames += "'" + columnName + "', ";
                    else
                    {
                        unmappedHeaderNames += "'" + columnName + "', ";
                        informationMessage = Properties.Resources.BulkFile_IgnoredColumnsNote;
                    }
                }
                columnNames = trimOrNone(columnNames);
                customDataColumnNames = trimOrNone(customDataColumnNames);
                unmappedHeaderNames = trimOrNone(unmappedHeaderNames);

                string summaryPerEnvelopeString = "";
                foreach (int envelopeNumber in this.envelopesInfo.Keys)
                {
                    string eiString = string.Format(Properties.Resources.BulkFile_EnvelopeBulkSummary, envelopesInfo[envelopeNumber], envelopeNumber);
                    // Pluralization depends on English wording in the resource text; other
                    // translations are left as they are.
                    if (envelopeNumber > 1)
                        eiString = eiString.Replace("recipient", "recipients");   // pluralize it
                    if (envelopesInfo[envelopeNumber] > 1)
                        eiString = eiString.Replace("envelope", "envelopes");   // pluralize it
                    summaryPerEnvelopeString += eiString;
                }

                return String.Format(Properties.Resources.BulkFile_Summary, columnNames, customDataColumnNames, unmappedHeaderNames, informationMessage, summaryPerEnvelopeString);
            }
        }

        private string trimOrNone(string s)
        {
            // Empty groups show "none" instead of an empty list.
            if (string.IsNullOrEmpty(s))
                return "none";
            s = s.TrimEnd(',', ' ');
            return s;
        }
    }
}
