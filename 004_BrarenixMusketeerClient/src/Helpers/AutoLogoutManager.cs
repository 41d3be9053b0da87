/*
 * Logs an operator out after a span of idleness. A one-shot threading timer is armed when the
 * WinForms application goes idle, and LeaveIdleMessageFilter disarms it on any key or mouse button
 * message. The static IsIdle flag, shared with that filter, makes the first idle event after input
 * only stop the timer and the next one start it. When the timer fires, Logout disconnects the
 * operator from the pooling service, clears Program.isLoginActivated, raises OnLogout and then
 * calls Program.CheckServerLogin.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Interop;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client.Helpers
{
	public class AutoLogoutManager : IDisposable
	{
		public static readonly int DefaultTimerInMinutes = 10;
		public static readonly int MaxTimerInMinutes = 1440;

		private readonly object Sync = new object();

		private string OperatorName { get; }
		private System.Threading.Timer Timer { get; }
		private int TimerInMilliseconds { get; }

		public string OnLogoutMessage { get; set; }
		public event EventHandler<string> OnLogout;

		public bool IsStarted { get; private set; } = false;

		public static bool IsIdle { get; set; }

		/// <summary>
		/// Requests above 1440 minutes fall back to 10; for example, 30 minutes gives 1,800,000 ms.
		/// The timer is created disarmed, with both due time and period infinite.
		/// </summary>
		public AutoLogoutManager(string operatorName, int timerInMinutes)
		{
			if (timerInMinutes > MaxTimerInMinutes)
			{
				RILCommonDebug.DBG(string.Format("Operator {0} timer was set to default {1} minutes, requested timer: {2} minutes", operatorName, DefaultTimerInMinutes, timerInMinutes), false);
				timerInMinutes = DefaultTimerInMinutes;
			}

			OperatorName = operatorName;
			TimerInMilliseconds = 60000 * timerInMinutes;
			Timer = new System.Threading.Timer(Logout, this, Timeout.Infinite, Timeout.Infinite);

			Application.AddMessageFilter(new LeaveIdleMessageFilter());
			Application.Idle += EventIdleHandler;
			// Raises Application.Idle when the WPF dispatcher goes idle, so WPF windows arm the
			// timer too.
			ComponentDispatcher.ThreadIdle += (sender, e) => Application.RaiseIdle(e);
		}

		public void StartLogoutTimer()
		{
			IsStarted = true;
			lock (Sync)
			{
				Timer.Change(TimerInMilliseconds, Timeout.Infinite);
			}
		}

		public void StopLogoutTimer()
		{
			lock (Sync)
			{
				Timer.Change(Timeout.Infinite, Timeout.Infinite);
				IsStarted = false;
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. StopLogoutTimer takes Sync again while Logout holds it,
		/// which Monitor allows for the same thread. CheckServerLogin runs only after the lock is
		/// released.
		/// </summary>
		private void Logout(object state)
		{
			lock (Sync)
			{
				try
				{
					StopLogoutTimer();
					RILCommonDebug.DBG(string.Format("Operator {0} is idle for {1} minutes, closing client session ...", OperatorName, TimerInMilliseconds / 60000), false);
					ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DisConnectOperator(ServiceConsumptionObject.PoolingServiceHandling.Instance.ConsumerName);
					Program.isLoginActivated = false;
					OnLogout?.Invoke(this, OnLogoutMessage);
				}
				catch (Exception ex)
				{
					RILCommonDebug.ErrorLog(ex);
				}
				finally
				{
					IsStarted = false;
				}
			}

			Program.CheckServerLogin();
		}

		private void EventIdleHandler(object sender, EventArgs e)
		{
			if (!IsIdle)
			{
				StopLogoutTimer();
				IsIdle = true;
			}
			else if (!IsStarted)
			{
				StartLogoutTimer();
			}
		}

		public void Dispose()
		{
			Application.Idle -= EventIdleHandler;
			// Stopped, not disposed: the message filter may still stop it after a logon that
			// starts no new manager.
			StopLogoutTimer();
		}
	}
}
