/*
 * Holds the general settings: an application title defaulting to "Application title" and a
 * priority index defaulting to 3. Both are plain read-write properties with no validation.
 */
namespace LORREVEX.Framework.Options
{
    public class GeneralOptions
    {
        private string applicationTitle;
                    
        private const string Title = "Application title";
        public GeneralOptions()
        {
            ApplicationTitle = Title;
            PriorityIndex = BasePriorityIndex;
        }

        public string ApplicationTitle
        {
            get { return applicationTitle; }
            set { applicationTitle = value; }
        }

        private int priorityIndex;

        private const int BasePriorityIndex = 3;
        
        public int PriorityIndex
        {
            get { return priorityIndex; }
            set { priorityIndex = value; }
        }
    }
}
