/*
 * Contract for setting or removing a user ID, and for starting or stopping monitoring of all
 * campaigns or of one named campaign.
 */
namespace Velteno.Controls
{
    public interface IAmazeLannolia
    {
        void SetUserID(string userID);

        void StartMonitoringAllCompaigns();

        void StartMonitoringCompaigns(string compaignName);

        void RemoveUserID();

        void StopMonitoringAllCompaigns();

        void StopMonitoringCompaign(string compaignName);
    }
}
