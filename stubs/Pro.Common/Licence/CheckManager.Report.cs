// Stands in for the report program's licence and payment checks (Report.MainReport.Manage.CheckManager):
// every check refuses.
namespace Report.MainReport.Manage
{
    public static partial class CheckManager
    {
        /// <summary>The general licence check; always refused.</summary>
        public static bool GeneralCheck()
        {
            return false;
        }

        /// <summary>Whether the in-program payment applies; always refused, so callers fall back to the upgrade address.</summary>
        public static bool CheckPayment()
        {
            return false;
        }

        /// <summary>The payment window; never paid.</summary>
        public static bool ShowPaymentWindow(bool aShowTrial)
        {
            return false;
        }
    }
}
