/*
 * Summary of an attached file: name, extension, size, creation date, rotation angle and file-store
 * ids, with the raw bytes held in Data. Only Id and AngleOfRotation raise change notifications.
 */
using System;
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public class AttachmentSummary : NotifyObject
    {
        private string _id;
        private int _angleOfRotation;

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        public int ControlId
        { get; set; }
        public int EmployeeId
        { get; set; }
        public string Name
        { get; set; }
        public DateTime? CreateDate
        { get; set; }
        public string ShortName
        {
            get
            {
                if (Name == null)
                {
                    return String.Empty;
                }
                // A name over 30 characters becomes its first 27 characters plus "(...)". A
                // 40-character name gives 27 + 5 = 32 characters, while a 30-character name is
                // kept whole.
                return Name.Length > 30 ? Name.Substring(0, 27) + "(...)" : Name;
            }
        }
        public string Extension
        { get; set; }
        public long Size
        { get; set; }
        public int AngleOfRotation
        {
            get
            {
                return _angleOfRotation;
            }
            set
            {
                _angleOfRotation = value;
                NotifyOfPropertyChange(() => AngleOfRotation);
            }
        }

        public int DocumentsManagerFileId
        { get; set; }
        public int DocumentsManagerFileVersion
        { get; set; }
        public bool IsPreviewDisabled
        { get; set; }

        /// <summary>
        /// XmlIgnore keeps the file bytes out of XML serialization, so they do not survive an
        /// XmlSerializer round trip.
        /// </summary>
        [XmlIgnore]
        public byte[] Data
        { get; set; }
    }
}
