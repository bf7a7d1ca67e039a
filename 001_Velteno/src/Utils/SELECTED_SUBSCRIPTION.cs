/*
 * Integer codes for the subscription plan picked, with 0 meaning none and plans numbered 1 to 5
 * without gaps.
 */
namespace Velteno.Utils
{
    public static class SELECTED_SUBSCRIPTION
    {
        public const int NONE = 0;
        public const int MONTHLY = 1;
        public const int ONE_TIMEVISIT = 2;
        public const int REFERRAL = 3;
        public const int QAURTERLY = 4;
        public const int ANNUALLY = 5;
    }
}
