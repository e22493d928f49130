using System;

namespace SMSEditor
{
    /// <summary>
    /// Plain holder for one text message. Only the ten-argument constructor fills ParentId, ItemId,
    /// LastModified, Read, Received, RequestDeliveryReport and To.
    /// </summary>
    public class SMSMessage
    {
        /// <summary>
        /// Read stays false and Received stays DateTime.MinValue here.
        /// </summary>
        public SMSMessage(string name, string body, string from)
        {
            Name = name;
            Body = body;
            From = from;
        }

        public SMSMessage(string name, string body, string from, string parentId, string itemId, string lastModified, bool read,
            string received, string requestDeliveryReport, string to)
        {
            Name = name;
            Body = body;
            From = from;
            ParentId = parentId;
            ItemId = itemId;
            LastModified = lastModified;
            Read = read;
            // DateTime.Parse uses the current culture and throws on null or unparseable text, so
            // one bad timestamp fails the whole construction.
            Received = DateTime.Parse(received);
            RequestDeliveryReport = requestDeliveryReport;
            To = to;
        }

        public string Name { get; set; }

        public string Body { get; set; }

        public string From { get; set; }

        public string ParentId { get; set; }

        public string ItemId { get; set; }

        public string LastModified { get; set; }

        public bool Read { get; set; }

        public DateTime Received { get; set; }

        public string RequestDeliveryReport { get; set; }

        public string To { get; set; }
    }
}
