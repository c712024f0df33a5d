/*
 * Holds one process message: its type, text and description, plus the local time at which it was
 * created.
 */
using System;

namespace SharpLib
{
    public class WindowProcessMessage
    {
        public WindowProcessMessageTyp Typ { get; set; }
        public DateTime Stamp { get; set; }
        public string Text { get; set; }
        public string Desc { get; set; }

        public WindowProcessMessage(WindowProcessMessageTyp typ, string text, string desc)
        {
            Typ = typ;
            Stamp = DateTime.Now;
            Text = text;
            Desc = desc;
        }

        /// <summary>
        /// The parameterless form gives an Error message with null text and description.
        /// </summary>
        public WindowProcessMessage() : this(WindowProcessMessageTyp.Error, null, null) { }
    }
}
