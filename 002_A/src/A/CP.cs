/*
 * Holds the contact details of a client and of an editor, plus a date, description, identifier
 * string and name, as plain get/set properties. Nothing is checked or derived, so each property
 * returns exactly what was last assigned to it.
 */
using System;

namespace A
{
    /// <summary>
    /// Each property reads and writes its own backing field directly, with no validation, trimming
    /// or change notification.
    /// </summary>
    public sealed class CP
    {
        /// <summary>
        /// The client fields and the editor fields mirror each other one for one: address, company,
        /// e-mail, fax, name and phone.
        /// </summary>
        private String clientAddress;
        private String clientCompany;
        private String clientEMail;
        private String clientFax; 
        private String clientName; 
        private String clientPhone; 
        /// <summary>
        /// Until Date is assigned, this holds the default DateTime value, and each string field
        /// holds null.
        /// </summary>
        private DateTime date; 
        private String description; 
        private String editorAddress; 
        private String editorCompany; 
        private String editorEMail; 
        private String editorFax; 
        private String editorName; 
        private String editorPhone; 
        private String guid; 
        private String name;

        /// <summary>
        /// The string argument is not stored or read, so a new instance starts with every field at
        /// its default.
        /// </summary>
        public CP(String value)
        {
        }

        public String ClientAddress
        {
            get { return clientAddress; }
            set { clientAddress = value; }
        }

        public String ClientCompany
        {
            get { return clientCompany; }
            set { clientCompany = value; }
        }

        public String ClientEMail
        {
            get { return clientEMail; }
            set { clientEMail = value; }
        }

        public String ClientFax
        {
            get { return clientFax; }
            set { clientFax = value; }
        }

        public String ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        public String ClientPhone
        {
            get { return clientPhone; }
            set { clientPhone = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public String EditorAddress
        {
            get { return editorAddress; }
            set { editorAddress = value; }
        }

        public String EditorCompany
        {
            get { return editorCompany; }
            set { editorCompany = value; }
        }

        public String EditorEMail
        {
            get { return editorEMail; }
            set { editorEMail = value; }
        }

        public String EditorFax
        {
            get { return editorFax; }
            set { editorFax = value; }
        }

        public String EditorName
        {
            get { return editorName; }
            set { editorName = value; }
        }

        public String EditorPhone
        {
            get { return editorPhone; }
            set { editorPhone = value; }
        }

        /// <summary>
        /// Stored as a string, so nothing here checks that the value has a GUID format.
        /// </summary>
        public String GUID
        {
            get { return guid; }
            set { guid = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
