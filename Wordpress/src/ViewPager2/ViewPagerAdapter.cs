/*
 * Builds the two pages of a ViewPager2: position 0 gets a new LiveScores fragment, and position 1
 * gets a new Preferences fragment.
 */
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Adapter;
using Wordpress.Fragments;

namespace Wordpress.ViewPager2
{
    /// <summary>
    /// The launcher's pages: live scores first, then the settings.
    /// </summary>
    public class ViewPagerAdapter : FragmentStateAdapter
    {
        public ViewPagerAdapter(FragmentActivity activity) : base(activity)
        {
        }

        /// <summary>
        /// Raising this count needs a new branch in CreateFragment, because every position except 0
        /// gives Preferences.
        /// </summary>
        public override int ItemCount => 2;

        public override Fragment CreateFragment(int position)
        {
            return position == 0 ? LiveScores.NewInstance() : Preferences.NewInstance();
        }
    }
}
