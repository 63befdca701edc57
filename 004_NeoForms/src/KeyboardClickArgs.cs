/*
 * Event data that carries one key string, set at construction and exposed read-only.
 */
namespace LanvoTor {
    using System;

    public class KeyboardClickArgs  : EventArgs {
        string _key;
        public KeyboardClickArgs(EventArgs ea, string k) {
            _key = k;
        }
        public string key {
            get {
                return _key;
            }
        }
    }
}
