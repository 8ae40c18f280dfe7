/*
 * Keeps one shared table from notification ids to handlers, in the order they registered.
 * SendNotification calls each handler of that id, so a handler registered twice runs twice, and an
 * id with no handlers does nothing.
 */
using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns
{
	public class Facade
	{
		public static readonly Facade Instance = new Facade();
		private Dictionary<int, List<INotificationHandler>> handlers = new Dictionary<int, List<INotificationHandler>>();

		public void RegisterHandler(int notification, INotificationHandler handler)
		{
			if (!handlers.ContainsKey(notification))
				handlers[notification] = new List<INotificationHandler>();
			handlers[notification].Add(handler);
		}

		public void SendNotification(int notification)
		{
			if (handlers.ContainsKey(notification))
				foreach (INotificationHandler handler in handlers[notification].ToArray())
					handler.HandleNotification(notification);
		}
	}
}
