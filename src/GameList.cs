/*
 * Wraps a non-generic ArrayList behind a typed add, remove, index and sort surface, storing items
 * as object and casting them back to T on indexed reads. Count, Contains and Remove rely on the
 * list's own equality, and Sort takes a non-generic IComparer.
 */
using System.Collections;
public class GameList<T>
{
    ArrayList list;
    public int Count
    {
        get { return list.Count; }
    }
    public GameList()
    {
        list = new ArrayList();
    }
    public void Add(T item)
    {
        list.Add(item);
    }
    public T this[int i]
    {
        get
        {
            try
            {
                // A failed cast, or an index outside 0..Count-1, reaches the caller as an
                // exception.
                return (T)list[i];
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
    }
    public void Remove(T item)
    {
        list.Remove(item);
    }
    public void RemoveAt(int i)
    {
        try
        {
            list.RemoveAt(i);
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    public void Sort(IComparer ic)
    {
        list.Sort(ic);
    }
    public bool Contains(T item)
    {
        return list.Contains(item);
    }
    public void Clear()
    {
        list.Clear();
    }
}
