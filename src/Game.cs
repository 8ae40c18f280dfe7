using IceEngine.Interfaces;
using IceEngine.Patterns;
using UnityEngine;

public class Game : MonoBehaviour, INotificationHandler
{
	// The active car's "Huochetou".
	public static Transform chetou;

	void Awake()
	{
		Facade.Instance.RegisterHandler(Notifications.PAUSE_GAME, this);
		Facade.Instance.RegisterHandler(Notifications.RESUME_GAME, this);
	}

	// Pausing only sets the flag: FixedUpdate keeps running, since the Home key that resumes is read
	// there.
	public void HandleNotification(int notification)
	{
		Global.m_gamePause = notification == Notifications.PAUSE_GAME;
	}
}
