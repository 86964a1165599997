// Stand-in for Ralvania.Profiles: key/value profiles and a manager that selects and updates them locally.
using System;
using System.Collections.Generic;

namespace Ralvania.Profiles
{
    public interface IProfile
    {
        string GetValue(string key);
        void SetValue(string key, string value);
    }

    public class Profile : IProfile
    {
        private readonly Dictionary<string, string> values = new();
        public string GetValue(string key) => values.GetValueOrDefault(key);
        public void SetValue(string key, string value) => values[key] = value;
    }
}

namespace Ralvania.Profiles.Synchronization
{
    public interface ISyncProfileManager
    {
        IProfile Current { get; }
        event Action<IProfile> onSelected, onUpdated;
        void Update(IProfile profile);
    }

    public class SyncProfileManager : ISyncProfileManager
    {
        public IProfile Current { get; private set; }
        public event Action<IProfile> onSelected, onUpdated;

        public void Select(IProfile profile)
        {
            Current = profile;
            onSelected?.Invoke(profile);
        }

        // In place of sending the profile to the account server.
        public void Update(IProfile profile) => onUpdated?.Invoke(profile);
    }
}
