// Stand-in for Unity's social API (UnityEngine.SocialPlatforms and the static UnityEngine.Social class):
// the interfaces a sign-in service implements, and Social, which forwards every call to Social.Active
// (set by a service's Activate(), e.g. GooglePlayGames.PlayGamesPlatform).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);

		void ReportProgress (string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// Only named in a using line: a type so that the namespace exists.
	internal static class NamespaceAnchor { }
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		/// <summary>The platform every call goes to; null until a service activates itself.</summary>
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Active.ReportProgress (achievementID, progress, callback); }
	}
}
