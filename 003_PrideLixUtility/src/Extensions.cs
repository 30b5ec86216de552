using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PrideLix.Utility
{
    /// <summary>
    /// Extension methods for threads, collections, bytes and controls.
    /// </summary>
    public static class GeneralExtensions
    {
        /// <summary>
        /// Runs action on the thread that owns target: directly when already there, else through
        /// Invoke (waiting) or BeginInvoke (not waiting).
        /// </summary>
        public static void InvokeIfRequired<T>(this T target, Action<T> action, bool wait = true) where T : ISynchronizeInvoke
        {
            if (!target.InvokeRequired)
                action(target);
            else if (wait)
                target.Invoke(action, new object[] { target });
            else
                target.BeginInvoke(action, new object[] { target });
        }

        /// <summary>
        /// Queues action on the thread that owns target without waiting.
        /// </summary>
        public static IAsyncResult BeginUIThread(this ISynchronizeInvoke target, Action action) => target.BeginInvoke(action, null);

        /// <summary>
        /// Adds item and returns the list, for chained calls.
        /// </summary>
        public static List<T> AddItem<T>(this List<T> list, T item)
        {
            list.Add(item);
            return list;
        }

        /// <summary>
        /// The first item for each distinct key, in order; each enumeration starts afresh.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in items)
                if (seen.Add(key(item)))
                    yield return item;
        }

        /// <summary>
        /// The MD5 hash of the bytes as hexadecimal text; equal data gives equal text.
        /// </summary>
        public static string ComputeHash(this byte[] data)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(x => x.ToString("x2")));
        }

        public static CheckState ToCheckState(this bool value) => value ? CheckState.Checked : CheckState.Unchecked;

        public static CheckState ToCheckState(this bool? value) => value.HasValue ? value.Value.ToCheckState() : CheckState.Indeterminate;

        public static bool ToBool(this CheckState state) => state == CheckState.Checked;

        public static bool? ToNullableBool(this CheckState state) => state == CheckState.Indeterminate ? (bool?)null : state == CheckState.Checked;

        /// <summary>
        /// The tab page with the given name, or null.
        /// </summary>
        public static TabPage Find(this TabControl.TabPageCollection pages, string name) => pages.ContainsKey(name) ? pages[name] : null;

        /// <summary>
        /// Sends basic authentication with every request of the client.
        /// </summary>
        public static void SetBasicAuthHeader(this WebClient client, string userName, string password)
            => client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
    }
}
