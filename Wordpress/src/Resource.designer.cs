#pragma warning disable 1591

namespace Wordpress {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.99.45")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Animation {

			// aapt resource value: 0x7f010000
			public const int FabRotateShow = 2130771968;

			// aapt resource value: 0x7f010001
			public const int deceleration = 2130771969;

			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animation() {
			}
		}
		
		public partial class Drawable {

			// aapt resource value: 0x7f080000
			public const int BookmarkOff = 2131230720;

			// aapt resource value: 0x7f080001
			public const int BookmarkOn = 2131230721;

			// aapt resource value: 0x7f080002
			public const int authorpicture = 2131230722;

			// aapt resource value: 0x7f080003
			public const int fonts = 2131230723;

			// aapt resource value: 0x7f080004
			public const int ic_star_24dp = 2131230724;

			// aapt resource value: 0x7f080005
			public const int ic_star_off_black_24dp = 2131230725;

			// aapt resource value: 0x7f080006
			public const int loadingshap = 2131230726;

			// aapt resource value: 0x7f080007
			public const int no_Image = 2131230727;

			// aapt resource value: 0x7f080008
			public const int striped_bg = 2131230728;

			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable() {
			}
		}
		
		public partial class Font {

			// aapt resource value: 0x7f090000
			public const int al_mohanad = 2131296256;

			static Font() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Font() {
			}
		}
		
		public partial class Id {

			// aapt resource value: 0x7f0a0000
			public const int TimeAgo = 2131361792;

			// aapt resource value: 0x7f0a0001
			public const int adView = 2131361793;

			// aapt resource value: 0x7f0a0002
			public const int addFavorite = 2131361794;

			// aapt resource value: 0x7f0a0003
			public const int adsCardView = 2131361795;

			// aapt resource value: 0x7f0a0004
			public const int appBar = 2131361796;

			// aapt resource value: 0x7f0a0005
			public const int ar = 2131361797;

			// aapt resource value: 0x7f0a0006
			public const int author = 2131361798;

			// aapt resource value: 0x7f0a0007
			public const int authorImage = 2131361799;

			// aapt resource value: 0x7f0a0008
			public const int authorName = 2131361800;

			// aapt resource value: 0x7f0a0009
			public const int author_pic = 2131361801;

			// aapt resource value: 0x7f0a000a
			public const int banner = 2131361802;

			// aapt resource value: 0x7f0a000b
			public const int bigCardsBtn = 2131361803;

			// aapt resource value: 0x7f0a000c
			public const int bookimage = 2131361804;

			// aapt resource value: 0x7f0a000d
			public const int cardMessage = 2131361805;

			// aapt resource value: 0x7f0a000e
			public const int collapsingToolbar = 2131361806;

			// aapt resource value: 0x7f0a000f
			public const int comment = 2131361807;

			// aapt resource value: 0x7f0a0010
			public const int comments = 2131361808;

			// aapt resource value: 0x7f0a0011
			public const int commentsCount = 2131361809;

			// aapt resource value: 0x7f0a0012
			public const int date = 2131361810;

			// aapt resource value: 0x7f0a0013
			public const int dayNightBtn = 2131361811;

			// aapt resource value: 0x7f0a0014
			public const int en = 2131361812;

			// aapt resource value: 0x7f0a0015
			public const int es = 2131361813;

			// aapt resource value: 0x7f0a0016
			public const int fab = 2131361814;

			// aapt resource value: 0x7f0a0017
			public const int fr = 2131361815;

			// aapt resource value: 0x7f0a0018
			public const int hi = 2131361816;

			// aapt resource value: 0x7f0a0019
			public const int idBannerContainer = 2131361817;

			// aapt resource value: 0x7f0a001a
			public const int image = 2131361818;

			// aapt resource value: 0x7f0a001b
			public const int mainLayer = 2131361819;

			// aapt resource value: 0x7f0a001c
			public const int matchDetails = 2131361820;

			// aapt resource value: 0x7f0a001d
			public const int matchTime = 2131361821;

			// aapt resource value: 0x7f0a001e
			public const int match_date = 2131361822;

			// aapt resource value: 0x7f0a001f
			public const int match_league = 2131361823;

			// aapt resource value: 0x7f0a0020
			public const int match_time = 2131361824;

			// aapt resource value: 0x7f0a0021
			public const int menu_date_picker = 2131361825;

			// aapt resource value: 0x7f0a0022
			public const int menu_live_score = 2131361826;

			// aapt resource value: 0x7f0a0023
			public const int menu_today = 2131361827;

			// aapt resource value: 0x7f0a0024
			public const int menu_tomorrow = 2131361828;

			// aapt resource value: 0x7f0a0025
			public const int menu_yesterday = 2131361829;

			// aapt resource value: 0x7f0a0026
			public const int minusBtn = 2131361830;

			// aapt resource value: 0x7f0a0027
			public const int notifSoundBtn = 2131361831;

			// aapt resource value: 0x7f0a0028
			public const int notifVibrateBtn = 2131361832;

			// aapt resource value: 0x7f0a0029
			public const int notificationsBtn = 2131361833;

			// aapt resource value: 0x7f0a002a
			public const int openinBrowser = 2131361834;

			// aapt resource value: 0x7f0a002b
			public const int outCome = 2131361835;

			// aapt resource value: 0x7f0a002c
			public const int penaltiesScore = 2131361836;

			// aapt resource value: 0x7f0a002d
			public const int plusBtn = 2131361837;

			// aapt resource value: 0x7f0a002e
			public const int postLimit = 2131361838;

			// aapt resource value: 0x7f0a002f
			public const int recyclerView = 2131361839;

			// aapt resource value: 0x7f0a0030
			public const int refresher = 2131361840;

			// aapt resource value: 0x7f0a0031
			public const int relatedCard = 2131361841;

			// aapt resource value: 0x7f0a0032
			public const int related_posts_recycler = 2131361842;

			// aapt resource value: 0x7f0a0033
			public const int rootView = 2131361843;

			// aapt resource value: 0x7f0a0034
			public const int shareRss = 2131361844;

			// aapt resource value: 0x7f0a0035
			public const int shimmer_text_container = 2131361845;

			// aapt resource value: 0x7f0a0036
			public const int speaker = 2131361846;

			// aapt resource value: 0x7f0a0037
			public const int swipeRight = 2131361847;

			// aapt resource value: 0x7f0a0038
			public const int teamOne = 2131361848;

			// aapt resource value: 0x7f0a0039
			public const int teamOnePic = 2131361849;

			// aapt resource value: 0x7f0a003a
			public const int teamTwo = 2131361850;

			// aapt resource value: 0x7f0a003b
			public const int teamTwoPic = 2131361851;

			// aapt resource value: 0x7f0a003c
			public const int team_one = 2131361852;

			// aapt resource value: 0x7f0a003d
			public const int team_one_image = 2131361853;

			// aapt resource value: 0x7f0a003e
			public const int team_two = 2131361854;

			// aapt resource value: 0x7f0a003f
			public const int team_two_image = 2131361855;

			// aapt resource value: 0x7f0a0040
			public const int textSize = 2131361856;

			// aapt resource value: 0x7f0a0041
			public const int title = 2131361857;

			// aapt resource value: 0x7f0a0042
			public const int titleDetails = 2131361858;

			// aapt resource value: 0x7f0a0043
			public const int toolbar = 2131361859;

			// aapt resource value: 0x7f0a0044
			public const int txtButton = 2131361860;

			// aapt resource value: 0x7f0a0045
			public const int txtMessage = 2131361861;

			// aapt resource value: 0x7f0a0046
			public const int viewPager = 2131361862;

			// aapt resource value: 0x7f0a0047
			public const int webview = 2131361863;

			// aapt resource value: 0x7f0a0048
			public const int wifiOnly = 2131361864;

			// aapt resource value: 0x7f0a0049
			public const int wv = 2131361865;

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

			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id() {
			}
		}
		
		public partial class Layout {

			// aapt resource value: 0x7f0c0000
			public const int BottomSheetMatchLayout = 2131492864;

			// aapt resource value: 0x7f0c0001
			public const int DetailsLayout = 2131492865;

			// aapt resource value: 0x7f0c0002
			public const int LiveScoresLayout = 2131492866;

			// aapt resource value: 0x7f0c0003
			public const int activity_main = 2131492867;

			// aapt resource value: 0x7f0c0004
			public const int fragment_settings = 2131492868;

			// aapt resource value: 0x7f0c0005
			public const int live_scores_fragment = 2131492869;

			// aapt resource value: 0x7f0c0006
			public const int mini_feed_item = 2131492870;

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

			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout() {
			}
		}
		
		public partial class Menu {

			// aapt resource value: 0x7f0d0000
			public const int details_feed_menu = 2131558400;

			// aapt resource value: 0x7f0d0001
			public const int live_scores_menu = 2131558401;

			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu() {
			}
		}
		
		public partial class Mipmap {

			// aapt resource value: 0x7f0e0000
			public const int appicon = 2131623936;

			// aapt resource value: 0x7f0e0001
			public const int appicon_foreground = 2131623937;

			// aapt resource value: 0x7f0e0002
			public const int icon = 2131623938;

			// aapt resource value: 0x7f0e0003
			public const int icon_round = 2131623939;

			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Mipmap() {
			}
		}
		
		public partial class String {

			// aapt resource value: 0x7f100000
			public const int LiveScore = 2131755008;

			// aapt resource value: 0x7f100001
			public const int action_online = 2131755009;

			// aapt resource value: 0x7f100002
			public const int addMob_IntertitialAd = 2131755010;

			// aapt resource value: 0x7f100003
			public const int addMob_RewardedAd = 2131755011;

			// aapt resource value: 0x7f100004
			public const int added = 2131755012;

			// aapt resource value: 0x7f100005
			public const int added_bookmarks = 2131755013;

			// aapt resource value: 0x7f100006
			public const int admin = 2131755014;

			// aapt resource value: 0x7f100007
			public const int admob_insertital_id = 2131755015;

			// aapt resource value: 0x7f100008
			public const int admob_inter_id = 2131755016;

			// aapt resource value: 0x7f100009
			public const int app_name = 2131755017;

			// aapt resource value: 0x7f10000a
			public const int empty = 2131755018;

			// aapt resource value: 0x7f10000b
			public const int err_no_internet = 2131755019;

			// aapt resource value: 0x7f10000c
			public const int fba = 2131755020;

			// aapt resource value: 0x7f10000d
			public const int no_matches = 2131755021;

			// aapt resource value: 0x7f10000e
			public const int place_holderText = 2131755022;

			// aapt resource value: 0x7f10000f
			public const int removed = 2131755023;

			// aapt resource value: 0x7f100010
			public const int removed_bookmark = 2131755024;

			// aapt resource value: 0x7f100011
			public const int toast_back_online = 2131755025;

			// aapt resource value: 0x7f100012
			public const int translate_api = 2131755026;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String() {
			}
		}
		
		public partial class Style {

			// aapt resource value: 0x7f110000
			public const int appointmentdialogtheme = 2131820544;

			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() {
			}
		}
	}
}
