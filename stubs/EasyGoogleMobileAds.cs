// Stand-in for the EasyGoogleMobileAds plugin: no network, it prints what the ad would do.
public static class EasyGoogleMobileAds {
	static InterstitialManager interstitial=new InterstitialManager();
	public static InterstitialManager GetInterstitialManager(){
		return interstitial;
	}
}

public class InterstitialManager {
	string lista;
	public void SetTestDevices(bool test,string[] devices){
	}
	/// <summary>
	/// Keeps the ad unit id until the interstitial is shown.
	/// </summary>
	public void PrepareInterstitial(string adUnitId){
		lista=adUnitId;
		System.Console.WriteLine("ad: interstitial ready ("+adUnitId+")");
	}
	public void ShowInterstitial(){
		if(lista==null){
			System.Console.WriteLine("ad: no interstitial ready");
			return;
		}
		System.Console.WriteLine("ad: interstitial shown ("+lista+")");
		lista=null;
	}
}
