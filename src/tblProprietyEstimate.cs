/*
 * Holds one estimate entry as three strings (title, month and value), all set by the constructor
 * and each readable and replaceable through its own property.
 */
namespace DradaRel
{
    public class tblProprietyEstimate
    {
        // The attributes
        private string mTitle;
        private string mMonth;
        private string mValue;

        // Constructors
        public tblProprietyEstimate(string title, string month, string value)
        {
            // Arguments are stored exactly as passed, with no checks, so null or empty strings are
            // kept.
            mTitle = title;
            mMonth = month;
            mValue = value;
        }

        // Public member functions
        public string Title
        {
            get
            {
                return mTitle;
            }
            set
            {
                mTitle = value;
            }
        }

        public string Month
        {
            get
            {
                return mMonth;
            }
            set
            {
                mMonth = value;
            }
        }

        /// <summary>
        /// Value is kept as text, so callers must parse it themselves before using it as a number.
        /// </summary>
        public string Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }
    }
}
