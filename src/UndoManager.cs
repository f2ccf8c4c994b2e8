/*
 * Keeps an ordered list of reversible actions with the undone ones kept at the tail: Undo reverses
 * the newest not-undone entry and Redo reapplies the oldest undone one. Pushing a new action first
 * drops that undone tail, so redo history ends at the next change. Handlers added through
 * AddChangedHandler run after each change to the list or to an action's state.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed class UndoManager
{
    private List<IToggleable> actions;
    public delegate void ChangedHandler();
    private ChangedHandler changed;

    public UndoManager()
    {
        actions = new List<IToggleable>();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddChangedHandler(ChangedHandler value)
    {
        changed += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveChangedHandler(ChangedHandler value)
    {
        changed -= value;
    }

    public bool CanUndo()
    {
        foreach (IToggleable action in actions)
        {
            if (action.IsUndone() == false)
            {
                return true;
            }
        }
        return false;
    }

    public bool CanRedo()
    {
        foreach (IToggleable action in actions)
        {
            if (action.IsUndone())
            {
                return true;
            }
        }
        return false;
    }

    public void Push(IToggleable action)
    {
        TrimRedo();
        // A reused action is marked active again before it is stored.
        action.SetUndone(false);
        actions.Add(action);
        changed?.Invoke();
    }

    public void Undo()
    {
        if (CanUndo())
        {
            for (int k = actions.Count - 1; k >= 0; k--)
            {
                if (actions[k].IsUndone() == false)
                {
                    actions[k].Undo();
                    changed?.Invoke();
                    break;
                }
            }
        }
    }

    public void Redo()
    {
        if (CanRedo())
        {
            int k = actions.Count - 1;
            for (int j = k; j >= 0; j--)
            {
                if (actions[j].IsUndone())
                {
                    k--;
                }
            }
            // k starts at the last index and drops once per undone entry, so k + 1 is the oldest
            // undone one. With 5 entries of which 2 are undone, k ends at 2 and entry 3 is redone.
            actions[k + 1].Redo();
        }
        // Raised even when nothing could be redone.
        changed?.Invoke();
    }

    private void TrimRedo()
    {
        int k = 0;
        foreach (IToggleable action in actions)
        {
            if (action.IsUndone())
            {
                k++;
            }
        }
        if (k > 0)
        {
            // Removing the last k entries relies on the undone entries forming the tail of the
            // list.
            actions.RemoveRange(actions.Count - k, k);
        }
        changed?.Invoke();
    }
}
