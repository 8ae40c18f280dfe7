/*
 * Facade calls this method and passes it the id of the notification that was sent.
 */
namespace IceEngine.Interfaces
{
	public interface INotificationHandler
	{
		void HandleNotification(int notification);
	}
}
