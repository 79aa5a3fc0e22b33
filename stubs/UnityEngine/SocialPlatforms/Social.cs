// Stand-in for Unity's social platforms namespace, which exampleScript imports; sign-in itself is
// the ConsoliAds stand-in's GooglePlayCenterWrapper, which is never signed in.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
	}
}
