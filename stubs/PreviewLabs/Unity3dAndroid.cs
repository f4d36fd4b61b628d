// Stand-in for the phone side (device, store, ads and Alipay); none of it is rebuilt. The language
// comes from this machine's UI culture; the package (licence) check always refuses; each other call
// prints one line naming it, and Alipay answers unpaid: nothing calls Game.AddDimandsByZFB back.
using System;
using System.Globalization;

namespace PreviewLabs
{
	public static class Unity3dAndroid
	{
		public static bool isZhCN() { return CultureInfo.CurrentUICulture.Name.StartsWith("zh"); }

		public static bool isInvalidPackage()
		{
			Console.WriteLine("Unity3dAndroid.isInvalidPackage: package check refused");
			return false;
		}

		public static void InitAd() { Console.WriteLine("Unity3dAndroid.InitAd"); }
		public static void ShowAllAds() { Console.WriteLine("Unity3dAndroid.ShowAllAds"); }
		public static void showOffer() { Console.WriteLine("Unity3dAndroid.showOffer"); }
		public static void OpenMoreGames() { Console.WriteLine("Unity3dAndroid.OpenMoreGames"); }
		public static void OpenExitDialog() { Console.WriteLine("Unity3dAndroid.OpenExitDialog"); }
		public static void openZFB() { Console.WriteLine("Unity3dAndroid.openZFB: unpaid"); }
	}
}
