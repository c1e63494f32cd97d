#pragma warning disable 1591

namespace Wordpress
{
	public partial class Resource
	{
		public partial class Color
		{
			// aapt resource value: 0x7f060000
			public const int colorAccent = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int colorAccentDark = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int colorPrimary = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int colorPrimaryDark = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int complFirst = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int frame_back = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int ic_launcher_background = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int main = 2131099655;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
	}
}
#pragma warning restore 1591
