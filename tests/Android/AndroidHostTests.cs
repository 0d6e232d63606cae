/*
 * Drives the static AppHost with a small test app. The R class supplies the layout, id, string and
 * menu ids, and it is registered with ResourceTable before anything is inflated. The activities,
 * fragment and dialog record or react to lifecycle calls. Each test starts or builds screens, acts
 * through AppHost (type, tap, menu, back, script) and asserts on what is shown. The constructor
 * resets AppHost, gives it a fresh data folder and clears MainActivity.Calls, so no test sees
 * another's activities or calls. Effects of an action are asserted only after AppHost.WaitForIdle.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xunit;

namespace DortaRia.Tests.AndroidHost
{
    /// <summary>Resource ids of the test layouts (what the generated designer class gives the app).</summary>
    public static class R
    {
        /// <summary>
        /// These constants are what the activities pass to SetContentView, FindViewById, GetString
        /// and MenuInflater. Each kind of id has its own prefix, so an id of one kind never equals
        /// an id of another kind.
        /// </summary>
        public static class Layout { public const int ht_main = 0x7f6a0001, ht_second = 0x7f6a0002; }
        public static class Id { public const int ht_title = 0x7f6b0001, ht_name = 0x7f6b0002, ht_agree = 0x7f6b0003, ht_go = 0x7f6b0004, ht_panel = 0x7f6b0005, ht_inner = 0x7f6b0006, ht_done = 0x7f6b0007, ht_action_next = 0x7f6b0008, ht_action_hidden = 0x7f6b0009; }
        public static class String { public const int ht_hello = 0x7f6c0001, ht_greeting = 0x7f6c0002; }
        public static class Menu { public const int ht_main = 0x7f6d0001; }
    }

    public class TestApp : Application
    {
        /// <summary>
        /// It is static and nothing in this file clears it, so once any test has started TestApp it
        /// stays true for the rest of the run.
        /// </summary>
        public static bool Created;
        public override void OnCreate() => Created = true;
    }

    /// <summary>A view class of the app, named by its full name in the layout.</summary>
    public class BoundPanel : LinearLayout
    {
        /// <summary>
        /// An inflater calls this (Context, IAttributeSet) constructor for a view named in a
        /// layout. The MvxBind attribute is read here, once; the inflation test expects "Text
        /// Name".
        /// </summary>
        public BoundPanel(Context context, IAttributeSet attrs) : base(context, attrs) { Binding = attrs.GetAttributeValue(XmlAttributeSet.AutoNamespace, "MvxBind"); }
        public string Binding { get; }
    }

    public class MainActivity : Activity
    {
        /// <summary>
        /// SecondActivity also appends to this list, so the lifecycle test sees both activities'
        /// calls in one ordered list. The test constructor clears it.
        /// </summary>
        public static readonly List<string> Calls = new();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Calls.Add("main create");
            base.OnCreate(savedInstanceState);
            SetContentView(R.Layout.ht_main);
            FindViewById<Button>(R.Id.ht_go).Click += (s, e) =>
            {
                var name = FindViewById<EditText>(R.Id.ht_name).Text;
                // The name is the format argument of the greeting string. With "Ann" typed and the
                // box checked, the title becomes "Hi Ann". With the box unchecked, the title
                // becomes "Agree first" whatever was typed.
                FindViewById<TextView>(R.Id.ht_title).Text = FindViewById<CheckBox>(R.Id.ht_agree).Checked ? Resources.GetString(R.String.ht_greeting, name) : "Agree first";
                // The device script test looks for this text as "[toast] greeted Cy".
                Toast.MakeText(this, "greeted " + name, ToastLength.Short).Show();
            };
        }
        protected override void OnResume() { Calls.Add("main resume"); base.OnResume(); }
        protected override void OnPause() { Calls.Add("main pause"); base.OnPause(); }
        protected override void OnStop() { Calls.Add("main stop"); base.OnStop(); }
        public override bool OnCreateOptionsMenu(IMenu menu) { MenuInflater.Inflate(R.Menu.ht_main, menu); return true; }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only ht_action_next is handled; every other item gives false.
            if (item.ItemId != R.Id.ht_action_next) return false;
            // Request code 7 comes back in OnActivityResult and is logged as "main result 7 Ok".
            // The typed name travels as the "who" extra, so with "Bo" typed the answer is "done by
            // Bo".
            StartActivityForResult(new Intent(this, typeof(SecondActivity)).PutExtra("who", FindViewById<EditText>(R.Id.ht_name).Text), 7);
            return true;
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Calls.Add($"main result {requestCode} {resultCode}");
            // A null result intent, or one without "answer", leaves the title at "no answer".
            FindViewById<TextView>(R.Id.ht_title).Text = data?.GetStringExtra("answer") ?? "no answer";
        }
    }

    public class SecondActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            MainActivity.Calls.Add("second create");
            base.OnCreate(savedInstanceState);
            SetContentView(R.Layout.ht_second);
            FindViewById<Button>(R.Id.ht_done).Click += (s, e) =>
            {
                // The result is set before Finish, because the result must be set before the
                // activity finishes for it to reach MainActivity.OnActivityResult.
                SetResult(Result.Ok, new Intent().PutExtra("answer", "done by " + Intent.GetStringExtra("who")));
                Finish();
            };
        }
        protected override void OnDestroy() { MainActivity.Calls.Add("second destroy"); base.OnDestroy(); }
    }

    public class PartFragment : AndroidX.Fragment.App.Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(R.Layout.ht_second, container, false);
            // The dialog is shown through the activity's SupportFragmentManager under the tag
            // "ask", and the tests then find it as AppHost.TopDialog.
            view.FindViewById(R.Id.ht_done).Click += (s, e) => ((HostActivity)Activity).Asked.Show(Activity.SupportFragmentManager, "ask");
            return view;
        }
    }

    public class AskDialog : AndroidX.Fragment.App.DialogFragment
    {
        public bool Cancelled;
        /// <summary>
        /// The OK button has an empty handler; tapping it only closes the dialog and does not set
        /// Cancelled.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState) => new AlertDialog.Builder(Activity).SetMessage("Sure?").SetPositiveButton("OK", (s, e) => { }).Create();
        /// <summary>
        /// OnCancel runs when the dialog is cancelled, for example by Back, and not on a plain
        /// dismiss. That is why the fragment test presses Back to see Cancelled set.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog) => Cancelled = true;
    }

    public class HostActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>
        /// Both are created with the activity, so tests reach the fragment and the dialog through
        /// the activity instance.
        /// </summary>
        public readonly PartFragment Part = new();
        public readonly AskDialog Asked = new();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(R.Layout.ht_main);
            // Because of AddToBackStack, a Back pops this transaction (Part is no longer added)
            // while the activity stays. Only the next Back finishes the activity.
            SupportFragmentManager.BeginTransaction().Replace(R.Id.ht_panel, Part).AddToBackStack(null).Commit();
        }
    }

    /// <summary>
    /// xUnit runs no two classes of one collection at the same time. These tests share AppHost's
    /// static state with the other classes of the collection.
    /// </summary>
    [Collection("Mvx.IoCProvider")]
    public class AndroidHostTests
    {
        static readonly string Manifest = Path.Combine(AppContext.BaseDirectory, "Android", "AndroidManifest.xml");
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own data folder, and
        /// preferences written by one test never reach another.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "android-host-tests", Guid.NewGuid().ToString("N"));

        public AndroidHostTests()
        {
            AppHost.Reset();
            AppHost.DataDir = data;
            ResourceTable.Register(typeof(R));
            MainActivity.Calls.Clear();
            AppHost.Output = Console.Out;
        }

        /// <summary>
        /// Runs f through RunOnUi and keeps its value in r, which is read once RunOnUi has
        /// returned.
        /// </summary>
        static T Ui<T>(Func<T> f) { T r = default; AppHost.RunOnUi(() => r = f()); return r; }

        [Fact]
        public void LayoutIsInflatedWithIdsStringsAndTheAppsViewClass()
        {
            var root = Ui(() => LayoutInflater.From(new Context()).Inflate(R.Layout.ht_main, null));

            Assert.Equal("Hello", root.FindViewById<TextView>(R.Id.ht_title).Text);
            Assert.Equal("Name", root.FindViewById<EditText>(R.Id.ht_name).Hint);
            var panel = root.FindViewById<BoundPanel>(R.Id.ht_panel);
            Assert.Equal("Text Name", panel.Binding);
            Assert.Equal("inside", panel.FindViewById<TextView>(R.Id.ht_inner).Text);
            // An id in the layout range with no layout behind it must throw InflateException
            // rather than give null.
            Assert.Throws<InflateException>(() => LayoutInflater.From(new Context()).Inflate(0x7f6affff, null));
        }

        [Fact]
        public void TapRunsTheClickHandlerAndDisabledViewsIgnoreIt()
        {
            // Starts TestApp with MainActivity as its first screen; WaitForIdle lets the
            // activity's lifecycle run before TopActivity is read.
            AppHost.Start(new TestApp(), typeof(MainActivity));
            AppHost.WaitForIdle();
            var a = (MainActivity)AppHost.TopActivity;
            var go = a.FindViewById<Button>(R.Id.ht_go);

            AppHost.Type(a.FindViewById<EditText>(R.Id.ht_name), "Ann");
            AppHost.Tap(a.FindViewById<CheckBox>(R.Id.ht_agree));
            // Tap gives true when the view took the click. Once the button is disabled, the same
            // tap gives false.
            Assert.True(AppHost.Tap(go));
            AppHost.WaitForIdle();
            Assert.Equal("Hi Ann", a.FindViewById<TextView>(R.Id.ht_title).Text);

            // The Enabled flag is changed on the UI thread, as is all view state in these tests.
            AppHost.RunOnUi(() => go.Enabled = false);
            Assert.False(AppHost.Tap(go));
            Assert.True(TestApp.Created);
        }

        [Fact]
        public void StartedActivityRunsItsLifecycleAndBackFinishesIt()
        {
            AppHost.Start(new TestApp(), typeof(MainActivity));
            AppHost.WaitForIdle();
            AppHost.Type(((MainActivity)AppHost.TopActivity).FindViewById<EditText>(R.Id.ht_name), "Bo");
            Assert.False(AppHost.PickMenuItem(R.Id.ht_action_hidden));
            Assert.True(AppHost.PickMenuItem(R.Id.ht_action_next));
            AppHost.WaitForIdle();
            Assert.IsType<SecondActivity>(AppHost.TopActivity);

            AppHost.Tap(AppHost.TopActivity.FindViewById(R.Id.ht_done));
            AppHost.WaitForIdle();
            // The expected order is: main pauses before the second activity is created, stops once
            // the second shows, gets the result before it resumes, and the second activity is
            // destroyed last.
            Assert.Equal(new[] { "main create", "main resume", "main pause", "second create", "main stop", "main result 7 Ok", "main resume", "second destroy" }, MainActivity.Calls);
            Assert.Equal("done by Bo", AppHost.TopActivity.FindViewById<TextView>(R.Id.ht_title).Text);

            AppHost.Back();
            AppHost.WaitForIdle();
            // Back on the only remaining activity finishes it, leaving no top activity.
            Assert.Null(AppHost.TopActivity);
        }

        [Fact]
        public void FragmentsFollowTheActivityAndDialogFragmentsShowAndCancel()
        {
            AppHost.Start(new TestApp(), typeof(HostActivity));
            AppHost.WaitForIdle();
            var a = (HostActivity)AppHost.TopActivity;
            Assert.True(a.Part.IsResumed);
            // Index 1 is used because the layout already puts its own child in ht_panel, so the
            // fragment's view comes second.
            Assert.Same(a.Part.View, a.FindViewById<ViewGroup>(R.Id.ht_panel).GetChildAt(1));

            AppHost.Tap(a.FindViewById(R.Id.ht_done));
            AppHost.WaitForIdle();
            // AlertDialog shows its message in the view with the platform id
            // Android.Resource.Id.Message.
            Assert.Equal("Sure?", AppHost.TopDialog.FindViewById<TextView>(Android.Resource.Id.Message).Text);

            // Each Back acts on the topmost thing only: first it cancels the dialog, then it pops
            // the fragment, then it finishes the activity.
            AppHost.Back();
            AppHost.WaitForIdle();
            Assert.Null(AppHost.TopDialog);
            Assert.True(a.Asked.Cancelled);
            Assert.False(a.Asked.IsAdded);

            AppHost.Back();
            AppHost.WaitForIdle();
            Assert.False(a.Part.IsAdded);
            Assert.Same(a, AppHost.TopActivity);
            AppHost.Back();
            AppHost.WaitForIdle();
            Assert.True(a.IsDestroyed);
        }

        [Fact]
        public void SharedPreferencesPersistInTheDataFolder()
        {
            var ctx = new Context();
            // Commit writes before returning, so the second lookup below reads the stored values.
            Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(ctx).Edit().PutString("lang", "de").PutInt("n", 3).Commit();

            var again = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(ctx);
            Assert.Equal("de", again.GetString("lang", "default"));
            Assert.Equal(3, again.GetInt("n", 0));
            // A preference file with another name does not see the default file's keys.
            Assert.Equal("default", ctx.GetSharedPreferences("other", FileCreationMode.Private).GetString("lang", "default"));
            // Exactly one file must exist under shared_prefs, so reading the "other" file must not
            // create one.
            Assert.Single(Directory.GetFiles(Path.Combine(data, "shared_prefs")));
        }

        [Fact]
        public void DeviceBootsTheManifestAndPrintsTheScreenForAScript()
        {
            var output = new StringWriter();
            AppHost.Output = output;
            // Boot takes the manifest, the assembly that holds the test activities and the data
            // folder, and prints to AppHost.Output.
            AndroidDevice.Device.Boot(Manifest, typeof(MainActivity).Assembly.Location, data);

            // The script has one command per line. "tap nothing" names a view that does not exist;
            // it must print an error line and let the run go on, since the later back is checked.
            AndroidDevice.Device.Run(new StringReader("type ht_name Cy\ntap ht_agree\ntap ht_go\nmenu ht_action_next\ntap ht_done\ntap nothing\nback\nquit\n"), output);

            var text = output.ToString();
            Assert.Contains("== MainActivity", text);
            Assert.Contains("EditText #ht_name \"Cy\" focused", text);
            Assert.Contains("CheckBox #ht_agree \"Agree\" [x]", text);
            Assert.Contains("TextView #ht_title \"Hi Cy\"", text);
            Assert.Contains("[toast] greeted Cy", text);
            Assert.Contains("menu: ht_action_next \"Next\"", text);
            Assert.Contains("== SecondActivity", text);
            Assert.Contains("TextView #ht_title \"done by Cy\"", text);
            Assert.Contains("! no view nothing on the screen", text);
            // Carriage returns are removed so the check also holds where lines end with \r\n.
            Assert.Contains("> back\n== (no app screen)", text.Replace("\r", ""));
        }
    }
}
