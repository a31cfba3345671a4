// Stand-ins for the outside code the scripts use: the touch pad of Unity's mobile assets
// (Joystick), the screen-grab asset (IndieEffects), the save-game asset (LevelSerializer) and the
// UnityScript runtime (UnityRuntimeServices). Each does the plain work its callers rely on.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A touch pad; the host sets position (-1..1 on each axis) as a finger would.</summary>
public class Joystick : MonoBehaviour
{
    public Vector2 position;
}

/// <summary>The screen grab, a blank texture here.</summary>
public class IndieEffects : MonoBehaviour
{
    public static RenderTexture renderTexture = new RenderTexture();
}

/// <summary>Saved games by player name; an entry loads its level.</summary>
public static class LevelSerializer
{
    public static string PlayerName = string.Empty;
    public static SavedGamesByPlayer SavedGames = new SavedGamesByPlayer();

    internal static void Reset()
    {
        PlayerName = string.Empty;
        SavedGames = new SavedGamesByPlayer();
    }

    public class SavedGamesByPlayer
    {
        private readonly Dictionary<string, List<SaveEntry>> entries = new Dictionary<string, List<SaveEntry>>();

        /// <summary>That player's entries; an empty list for a new name.</summary>
        public List<SaveEntry> this[string player] => entries.TryGetValue(player, out var list) ? list : entries[player] = new List<SaveEntry>();
    }

    public class SaveEntry
    {
        public int Level;

        public void Load() => Application.LoadLevel(Level);
    }
}

namespace UnityScript.Lang
{
    /// <summary>The UnityScript runtime's for-in loop: an enumerator whose current item can be written back.</summary>
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) =>
            collection is IList list ? new ListEnumerator(list) : ((IEnumerable)collection).GetEnumerator();

        /// <summary>Writes the loop variable back into the list when the loop body changed it.</summary>
        public static void Update(IEnumerator enumerator, object newValue)
        {
            if (enumerator is ListEnumerator e && !Equals(e.Current, newValue)) e.list[e.index] = newValue;
        }

        private class ListEnumerator : IEnumerator
        {
            internal readonly IList list;
            internal int index = -1;

            public ListEnumerator(IList list) => this.list = list;
            public object Current => list[index];
            public bool MoveNext() => ++index < list.Count;
            public void Reset() => index = -1;
        }
    }
}
