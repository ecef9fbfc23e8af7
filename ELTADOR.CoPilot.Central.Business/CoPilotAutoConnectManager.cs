/*
 * Defines three event-argument types, each carrying one value that is fixed in its constructor and
 * exposed read-only: an auto-connect setting, a redirect string for an internet request, and
 * whether internet permission is enabled.
 */
using System;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central.Business {
	public class AutoConnectEventArgs : EventArgs {
		private bool _autoConnectSetting;

		public bool AutoConnectSetting {
			get {
				return _autoConnectSetting;
			}
		}

		public AutoConnectEventArgs(bool autoConnectSetting) {
			_autoConnectSetting = autoConnectSetting;
		}
	}

	public class InternetRequestEventArgs : EventArgs {
		private string _redirect;

		public string Redirect {
			get {
				return _redirect;
			}
		}

		/// <summary>
		/// With no argument the redirect is string.Empty, so Redirect is not null when this
		/// constructor is used.
		/// </summary>
		public InternetRequestEventArgs()
			: this(string.Empty) {
		}

		public InternetRequestEventArgs(string redirect) {
			_redirect = redirect;
		}
	}

	public class InternetPermissionChangedEventArgs : EventArgs {
		private bool _enabled;

		public bool Enabled {
			get {
				return _enabled;
			}
		}

		public InternetPermissionChangedEventArgs(bool enabled) {
			_enabled = enabled;
		}
	}
}
