/*
 * Collects the int keys that succeeded and, for failures, a string per key; both collections start
 * empty.
 */
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class SyncResult
    {
        public List<int> Succeeded = new List<int>();
        public Dictionary<int, string> Failed = new Dictionary<int, string>();
    }
}
