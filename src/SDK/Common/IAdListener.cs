/*
 * Callbacks for an ad being loaded, failing or dismissed, each receiving a string.
 */
namespace SDK.Common{
	internal interface IAdListener{
	
		void onLoaded(string param);
	
		void onError(string param);
	
		void onDismissed(string param);
	}
}
