#pragma warning disable 1591

namespace Wordpress {
	
	public partial class Resource {
		
		public partial class Id {

			// aapt resource value: 0x7f0a004a
			public const int commentAuthor = 2131361866;

			// aapt resource value: 0x7f0a004b
			public const int commentText = 2131361867;

			// aapt resource value: 0x7f0a004c
			public const int commentsList = 2131361868;

			// aapt resource value: 0x7f0a004d
			public const int fontSizeMinus = 2131361869;

			// aapt resource value: 0x7f0a004e
			public const int fontSizePlus = 2131361870;

			// aapt resource value: 0x7f0a004f
			public const int fontSizeValue = 2131361871;

			// aapt resource value: 0x7f0a0050
			public const int newsList = 2131361872;

			// aapt resource value: 0x7f0a0051
			public const int speechTitle = 2131361873;

			// aapt resource value: 0x7f0a0052
			public const int translate = 2131361874;
		}
		
		public partial class Layout {

			// aapt resource value: 0x7f0c0007
			public const int comment_item = 2131492871;

			// aapt resource value: 0x7f0c0008
			public const int comments_sheet = 2131492872;

			// aapt resource value: 0x7f0c0009
			public const int font_size_dialog = 2131492873;

			// aapt resource value: 0x7f0c000a
			public const int news_slider = 2131492874;

			// aapt resource value: 0x7f0c000b
			public const int speech_dialog = 2131492875;
		}
		
		public partial class String {

			// aapt resource value: 0x7f100012
			public const int translate_api = 2131755026;
		}
	}
}
#pragma warning restore 1591
