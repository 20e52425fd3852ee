/*
 * Holds one communication message as six string properties in a serializable class, each reading
 * and writing its private field directly.
 */
using System;

namespace LORREVEX.Options
{
    /// <summary>
    /// Communication message.
    /// </summary>
    [Serializable]
    public class CommunicationMessage
    {
        private string name;
        private string message;
        private string comment;
        private string address;
        private string length;
        private string command;

        /// <summary>
        /// Only Comment, Message and Name start as empty strings. Address, Length and Command stay
        /// null until assigned, so readers of those must allow for null.
        /// </summary>
        public CommunicationMessage()
        {
            this.Comment = string.Empty;
            this.Message = string.Empty;
            this.Name = string.Empty;
        }

        public string Name 
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Message 
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public string Comment 
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public string Address 
        {
            get { return this.address; }
            set { this.address = value; }
        }

        public string Length 
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public string Command 
        {
            get { return this.command; }
            set { this.command = value; }
        }
    }
}
