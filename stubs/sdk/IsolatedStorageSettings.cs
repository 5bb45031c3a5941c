// Stand-in for Windows Phone's IsolatedStorageSettings: the application's settings, kept in a file
// of the user's isolated store so that they survive a restart of the app.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private const string FileName = "ApplicationSettings.xml";
        private static IsolatedStorageSettings applicationSettings;
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
                    {
                        if (store.FileExists(FileName))
                        {
                            using (Stream stream = store.OpenFile(FileName, FileMode.Open))
                            {
                                applicationSettings.values = (Dictionary<string, object>)Serializer.ReadObject(stream);
                            }
                        }
                    }
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Clear()
        {
            values.Clear();
        }

        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForDomain())
            using (Stream stream = store.OpenFile(FileName, FileMode.Create))
            {
                Serializer.WriteObject(stream, values);
            }
        }
    }
}
