// Stand-in for the native plug-ins' event system (CEvent, EventDispatcher and its handler delegates).
using System.Collections.Generic;

public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);

public class CEvent
{
	public string name;
	public object data, dispatcher;
}

public class EventDispatcher
{
	readonly List<KeyValuePair<string, System.Delegate>> listeners = new List<KeyValuePair<string, System.Delegate>>();

	public void addEventListener(string eventName, EventHandlerFunction handler) { Add(eventName, handler); }
	public void addEventListener(string eventName, DataEventHandlerFunction handler) { Add(eventName, handler); }
	public void removeEventListener(string eventName, EventHandlerFunction handler) { Remove(eventName, handler); }
	public void removeEventListener(string eventName, DataEventHandlerFunction handler) { Remove(eventName, handler); }

	void Add(string eventName, System.Delegate handler) { listeners.Add(new KeyValuePair<string, System.Delegate>(eventName, handler)); }
	void Remove(string eventName, System.Delegate handler)
	{
		int i = listeners.FindIndex(l => l.Key == eventName && Equals(l.Value, handler));
		if (i >= 0) listeners.RemoveAt(i);
	}

	// Calls every listener of the event, in the order they were added.
	public void dispatch(string eventName, object data = null)
	{
		CEvent e = new CEvent { name = eventName, data = data, dispatcher = this };
		foreach (KeyValuePair<string, System.Delegate> l in listeners.ToArray())
		{
			if (l.Key != eventName) continue;
			if (l.Value is DataEventHandlerFunction) ((DataEventHandlerFunction)l.Value)(e);
			else ((EventHandlerFunction)l.Value)();
		}
	}
}
