namespace VSCleaner.Common {
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;


    /// <summary>
    /// Copies items in their enumeration order into a new collection; an empty source gives an
    /// empty, non-null result.
    /// </summary>
    public static class Extensions {
        /// <summary>
        /// Extension method to convert a .Net collection of strings to a .net string collection
        /// </summary>
        public static StringCollection ToStringCollection(this ObservableCollection<string> collection) {
            StringCollection result = new StringCollection();

            foreach (string item in collection) {
                result.Add(item);
            }

            return result;
        }
    }
}
