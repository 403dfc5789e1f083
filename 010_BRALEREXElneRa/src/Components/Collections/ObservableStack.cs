/*
 * Wraps a private Stack<T> and raises StackChanged, with empty event args, after each change made
 * through Push, Pop or Clear. Peek, TryPeek, ToArray, Count and enumeration only read the inner
 * stack and raise nothing.
 */
using System.Collections;

namespace BRALEREX.ElneRa.Components.Collections;

public class ObservableStack<T>
{
    private readonly Stack<T> _stack = new();

    public event EventHandler StackChanged;

    public void Push(T item)
    {
        this._stack.Push(item);
        this.OnStackChanged();
    }

    public T Pop()
    {
        // Stack<T>.Pop throws on an empty stack, so in that case the event below is never raised.
        T ret = this._stack.Pop();
        
        this.OnStackChanged();
        
        return ret;
    }

    public void Clear()
    {
        int count = this._stack.Count;
        this._stack.Clear();
        if (this._stack.Count != count)
            this.OnStackChanged();
    }

    public T Peek() { 
        return this._stack.Peek();
    }

    public bool TryPeek(out T result)
    {
        return this._stack.TryPeek(out result);
    }

    public T[] ToArray()
    {
        return this._stack.ToArray();
    }

    public IEnumerator<T> GetEnumerator()
    {
        return this._stack.GetEnumerator();
    }

public int Count => this._stack.Count;

    protected virtual void OnStackChanged()
    {
        this.StackChanged?.Invoke(this, EventArgs.Empty);
    }
}
