/*
 * Server state: None as the zero default, Open, or Maintenance.
 */
namespace Assets.Scripts.Client.Network
{
    public enum ServerStatus
    {
        None,
        Open,
        Maintenance
    }
}
