/*
 * Round-trip tests of the exceptions list through the registry under HKEY_CURRENT_USER. The
 * constructor points the static ExceptionsStore.KeyName at a fresh GUID-named key. Dispose deletes
 * that tree and restores the previous name, so the tests never touch the real list. Rows builds
 * rows the way the panel does. Each test saves them with Apply and reads them back with a new
 * ExceptionsLoader.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Win32;
using PWMUI;
using Xunit;

namespace PWMUI.Tests
{
    /// <summary>
    /// The exceptions list as ExceptionsPanel keeps it: rows made with UpdateWithSettings from
    /// one reused settings object, saved by ExceptionsInformer.Apply, read back by
    /// ExceptionsLoader. Each test uses its own registry key.
    /// </summary>
    public class ExceptionsStoreTests : IDisposable
    {
        private readonly string originalKey = ExceptionsStore.KeyName;
        private readonly string testKey = @"Software\Evritra\PowerManager.Tests\" + Guid.NewGuid().ToString("N");

        public ExceptionsStoreTests()
        {
            ExceptionsStore.KeyName = testKey;
        }

        public void Dispose()
        {
            // With false, the delete does not throw when a test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(testKey, false);
            ExceptionsStore.KeyName = originalKey;
        }

        private static ObservableCollection<ExceptionListData> Rows(params string[] names)
        {
            ObservableCollection<ExceptionListData> rows = new ObservableCollection<ExceptionListData>();
            // One settings object is reused and changed on each pass. The tests expect every row
            // to keep the name it was given when made.
            ExceptionSettings settings = new ExceptionSettings();
            foreach (string name in names)
            {
                settings.Name = name;
                settings.Manual = "true";
                ExceptionListData row = new ExceptionListData();
                row.UpdateWithSettings(settings);
                rows.Add(row);
            }
            return rows;
        }

        [Fact]
        public void Apply_ThenLoad_ReturnsWhatWasSaved()
        {
            // A new key starts empty.
            Assert.Empty(new ExceptionsLoader().GetExceptionListData());

            ExceptionsInformer informer = new ExceptionsInformer();
            informer.Refresh();
            // Names differing only in case are both allowed by the panel.
            informer.Apply(Rows("player.exe", "App.exe", "app.exe"));

            ObservableCollection<ExceptionListData> loaded = new ExceptionsLoader().GetExceptionListData();
            // Order and case-only duplicates both survive the round trip.
            Assert.Equal(new[] { "player.exe", "App.exe", "app.exe" }, loaded.Select(row => row.Name));
            Assert.All(loaded, row => Assert.Equal("true", row.Manual));
        }

        [Fact]
        public void Delete_ThenApply_LeavesTheOthers()
        {
            ExceptionsInformer informer = new ExceptionsInformer();
            informer.Apply(Rows("a.exe", "b.exe", "c.exe"));

            ObservableCollection<ExceptionListData> loaded = new ExceptionsLoader().GetExceptionListData();
            // Removing the middle row and applying the rest must drop only that entry. Applying an
            // empty list then clears the store.
            loaded.Remove(loaded[1]);
            informer.Apply(loaded);
            Assert.Equal(new[] { "a.exe", "c.exe" }, new ExceptionsLoader().GetExceptionListData().Select(row => row.Name));

            informer.Apply(new ObservableCollection<ExceptionListData>());
            Assert.Empty(new ExceptionsLoader().GetExceptionListData());
        }
    }
}
