using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ELTADOR.Business;
using ELTADOR.Communication;
using ELTADOR.CoPilot.Central;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Forms;
using Xunit;

namespace ELTADOR.Tests
{
    /// <summary>
    /// Central as the builder joins it: built and bound once per run, on a thread of its own with a
    /// message loop, against the store stand-in and a device folder (a storage card holding a CoPilot
    /// footprint and two saved trips). Central's tests share it through the "Device folder" collection.
    /// </summary>
    public class CentralFixture : IDisposable
    {
        private static readonly object _buildLock = new object();
        private static string _device;

        /// <summary>The CoPilot footprint on the storage card: one active licence (map 77), one inactive (78).</summary>
        internal const string Footprint =
@"<DEVICEINFO>
  <INSTALLPATH>/Storage Card/copilot</INSTALLPATH>
  <APPVERSION>9.1.0</APPVERSION>
  <DATAPATH>/Storage Card/copilot</DATAPATH>
  <PLATFORM>ppc</PLATFORM>
  <LICENSEINFO>
    <LICENSE>
      <PRODUCTKEY>KEY-1</PRODUCTKEY>
      <ACTIVE>1</ACTIVE>
      <DATAREGIONINFO>
        <DATAREGION>
          <MAPID>77</MAPID>
        </DATAREGION>
      </DATAREGIONINFO>
    </LICENSE>
    <LICENSE>
      <PRODUCTKEY>KEY-2</PRODUCTKEY>
      <ACTIVE>0</ACTIVE>
      <DATAREGIONINFO>
        <DATAREGION>
          <MAPID>78</MAPID>
        </DATAREGION>
      </DATAREGIONINFO>
    </LICENSE>
  </LICENSEINFO>
</DEVICEINFO>";

        /// <summary>The folder that plays the device's file system.</summary>
        public string Device { get { return _device; } }

        public StoreServiceFixture Store { get; private set; }

        public CentralFixture()
        {
            Store = new StoreServiceFixture();
            lock (_buildLock)
            {
                if (_device == null)
                {
                    _device = Path.Combine(Path.GetTempPath(), "centralapp-" + Guid.NewGuid().ToString("N"));
                    string save = Path.Combine(_device, "Storage Card", "copilot", "save");
                    Directory.CreateDirectory(save);
                    Directory.CreateDirectory(Path.Combine(_device, "Program Files"));
                    File.WriteAllText(Path.Combine(save, "DeviceInfo.xml"), Footprint);
                    // Trips sit in the save folder of a map: <region>\<map>\save.
                    string trips = TripFolder;
                    Directory.CreateDirectory(trips);
                    File.WriteAllBytes(Path.Combine(trips, "home.trp"), new byte[5]);
                    File.WriteAllBytes(Path.Combine(trips, "work.trp"), new byte[7]);
                    Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, _device);
                    _startUserInterface();
                }
            }
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, _device);
        }

        public string TripFolder
        {
            get { return Path.Combine(_device, "Storage Card", "copilot", "NA", "USA", "save"); }
        }

        /// <summary>
        /// Builds and binds Central on a thread of its own with a message loop, as the program
        /// does, so the views take the answers of the store on that thread.
        /// </summary>
        private static void _startUserInterface()
        {
            Exception failure = null;
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                Thread ui = new Thread(() =>
                {
                    try
                    {
                        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                        Application.ThreadException += (s, e) => { };
                        // No dialog may open in a test: with auto-connect on, nothing asks for
                        // internet permission.
                        InternetConnection.Instance.AutoConnect = true;
                        Builder b = Builder.Instance;
                        Assert.True(b.Build());
                        b.Binder.InitialBind();
                        foreach (Control view in new Control[] { b.FormMain, b.Updates, b.StoreControl, b.MapDataDownloader,
                            b.OnlineContent, b.MyAccount, b.ShoppingCart, b.Receipt, b.DeviceStatus, b.Queue })
                        {
                            IntPtr handle = view.Handle;
                        }
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    ready.Set();
                    Application.Run();
                });
                ui.IsBackground = true;
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                ready.WaitOne();
            }
            Assert.Null(failure);
        }

        /// <summary>Runs the action on Central's user-interface thread and waits for it.</summary>
        public void OnUserInterface(Action action)
        {
            Builder.Instance.FormMain.Invoke(action);
        }

        /// <summary>
        /// Shows the main window (without the getting-started window): the steps of the cart and the
        /// account page's tabs are followed by the visibility of their controls.
        /// </summary>
        public void ShowMainWindow()
        {
            object showGettingStarted = Settings()["ShowGettingStarted"];
            OnUserInterface(() =>
            {
                Settings()["ShowGettingStarted"] = false;
                Builder.Instance.FormMain.Show();
            });
            OnUserInterface(() => Settings()["ShowGettingStarted"] = showGettingStarted);
        }

        /// <summary>Waits up to the given seconds for a condition that another thread makes true.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>Reads a value on Central's user-interface thread.</summary>
        public T Read<T>(Func<T> read)
        {
            T value = default(T);
            OnUserInterface(() => value = read());
            return value;
        }

        /// <summary>A field of the object or of one of its base classes, public or not.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a method of the object or of one of its base classes, public or not, and rethrows what it throws.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return Method(target, name).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static MethodInfo Method(object target, string name)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return m;
        }

        /// <summary>Central's own settings (Properties.Settings.Default).</summary>
        public static ApplicationSettingsBase Settings()
        {
            Type settings = typeof(MainForm).Assembly.GetType("ELTADOR.CoPilot.Central.Properties.Settings");
            return (ApplicationSettingsBase)settings.GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null, null);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public void Dispose()
        {
            // The footprint and the device folder are shared with the other tests of the run.
            FootprintReader.Instance.Clear();
            // With the device folder gone no memory stays chosen, so later content events read no device.
            CoordinatorTransfer.Instance.SelectedIndex = -1;
            Environment.SetEnvironmentVariable(RAPI.DeviceDirVariable, null);
        }
    }

    [Collection("Device folder")]
    public class CentralTests : IClassFixture<CentralFixture>
    {
        private readonly CentralFixture _central;

        public CentralTests(CentralFixture central)
        {
            _central = central;
        }

        private void OnUserInterface(Action action)
        {
            _central.OnUserInterface(action);
        }

        [Fact]
        public void NavigationSwapsTheMainWindowPage()
        {
            OnUserInterface(_navigate);
        }

        private static void _navigate()
        {
            Builder b = Builder.Instance;
            MainForm form = b.FormMain;

            b.Navigator.OnViewLocalContent(ProductType.Voice);
            Assert.Same(CoordinatorContent.Instance.GetContentControl("Voice"), form.CurrentView);

            // Theme is the type name other parts use for the page registered as "Skin".
            b.Navigator.OnViewLocalContent(ProductType.Theme);
            Assert.Same(CoordinatorContent.Instance.GetContentControl("Skin"), form.CurrentView);

            b.Navigator.OnViewStore(StoreContent.Maps);
            Assert.Same(b.MapDataDownloader, form.CurrentView);

            b.Navigator.OnViewStore(StoreContent.Voices);
            Assert.Same(b.StoreControl, form.CurrentView);

            form.ShowLandingPage(b.Navigator, new ShowLandingPageEventArgs(LandingPageType.Explore));
            Assert.Same(b.ExploreLandingPage, form.CurrentView);

            form.ShowHome_Click(b.Navigator, EventArgs.Empty);
            Assert.Same(b.OnlineContent, form.CurrentView);
        }
    }
}
