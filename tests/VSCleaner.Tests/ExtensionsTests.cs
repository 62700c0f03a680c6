namespace VSCleaner.Tests {
    using System.Collections.ObjectModel;
    using System.Linq;
    using VSCleaner.Common;
    using Xunit;

    public class ExtensionsTests {
        /// <summary>
        /// The folder list is stored in the settings as a StringCollection: every folder, in its order
        /// </summary>
        [Fact]
        public void ToStringCollectionKeepsEveryFolderInOrder() {
            var folders = new ObservableCollection<string> { @"C:\Projects\Web", @"C:\Projects\Api", @"D:\Tools" };

            var stored = folders.ToStringCollection();

            // Assert.Equal compares both sequences element by element, so a dropped, added or
            // reordered folder fails the test.
            Assert.Equal(folders, stored.Cast<string>());
        }
    }
}
