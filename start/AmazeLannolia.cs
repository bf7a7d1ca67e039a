/*
 * Forwards each IAmazeLannolia call to the Lannolia SDK's static Accelerator, one call each, and
 * keeps no state of its own. User IDs and campaign names pass through unchanged.
 */
using Com.Lannolia.Context;
using Velteno.Controls;

namespace Velteno.Start
{
    /// <summary>
    /// Campaign monitoring through the Lannolia SDK's Accelerator, one call for each.
    /// </summary>
    public class AmazeLannolia : IAmazeLannolia
    {
        public void SetUserID(string userID)
        {
            Accelerator.SetUserId(userID);
        }

        public void StartMonitoringAllCompaigns()
        {
            Accelerator.StartMonitoringForAllCampaigns();
        }

        public void StartMonitoringCompaigns(string compaignName)
        {
            Accelerator.StartMonitoringForCampaign(compaignName);
        }

        /// <summary>
        /// Removing the user is done by setting a null user ID.
        /// </summary>
        public void RemoveUserID()
        {
            Accelerator.SetUserId(null);
        }

        public void StopMonitoringAllCompaigns()
        {
            Accelerator.StopMonitoringForAllCampaigns();
        }

        public void StopMonitoringCompaign(string compaignName)
        {
            Accelerator.StopMonitoringForCampaign(compaignName);
        }
    }
}
