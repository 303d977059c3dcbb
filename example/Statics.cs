using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Example
{
    /// <summary>A new run of the program in the same process: the static fields of the game's
    /// scripts and of the stand-ins go back to the values they had before the first run.</summary>
    static class Statics
    {
        static List<KeyValuePair<FieldInfo, object>> initial;

        static IEnumerable<FieldInfo> Fields()
        {
            foreach (Assembly a in new[] { typeof(XML_DB).Assembly, typeof(UnityEngine.Player).Assembly })
                foreach (Type t in a.GetTypes())
                {
                    // The room relay serves every run on this machine from its own threads: it is not the program's state.
                    if (t.IsGenericTypeDefinition || t.Name == "GoogleGPGSRelay") continue;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.FieldType.IsSubclassOf(typeof(Delegate)) && !f.FieldType.IsPointer) yield return f;
                }
        }

        /// <summary>The first call records the values; each later call puts them back.</summary>
        public static void Restore()
        {
            if (initial == null)
            {
                initial = new List<KeyValuePair<FieldInfo, object>>();
                foreach (FieldInfo f in Fields()) initial.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
                return;
            }
            foreach (KeyValuePair<FieldInfo, object> kv in initial)
            {
                FieldInfo f = kv.Key;
                if (!f.IsInitOnly) { f.SetValue(null, Copy(kv.Value)); continue; }
                // A readonly collection keeps its object: its contents go back.
                object now = f.GetValue(null);
                if (now is IList && kv.Value is IList) { ((IList)now).Clear(); foreach (object o in (IList)kv.Value) ((IList)now).Add(o); }
                else if (now is IDictionary && kv.Value is IDictionary)
                {
                    ((IDictionary)now).Clear();
                    foreach (DictionaryEntry e in (IDictionary)kv.Value) ((IDictionary)now)[e.Key] = e.Value;
                }
            }
        }

        /// <summary>A copy of a list, dictionary or array, so the recorded value is never changed.</summary>
        static object Copy(object v)
        {
            if (v is Array) return ((Array)v).Clone();
            if ((v is IList || v is IDictionary) && v.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                object c = Activator.CreateInstance(v.GetType());
                if (v is IList) foreach (object o in (IList)v) ((IList)c).Add(o);
                else foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)c)[e.Key] = e.Value;
                return c;
            }
            return v;
        }
    }
}
