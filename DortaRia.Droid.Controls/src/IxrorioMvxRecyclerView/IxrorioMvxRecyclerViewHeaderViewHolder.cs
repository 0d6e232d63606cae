/*
 * Marks a recycler row as the header, so the adapter gives it the list's own data context.
 */
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public class IxrorioMvxRecyclerViewHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : MvxRecyclerViewHolder(itemView, context)
    {

    }
}
