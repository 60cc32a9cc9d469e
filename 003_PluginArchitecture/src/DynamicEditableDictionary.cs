namespace PluginArchitecture {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	
	[Serializable()]
	public class DynamicEditableDictionary<TKey, TItem> : KeyedCollection<TKey, TItem>, IDictionary<TKey, TItem> {
		public event AddEventHandler AddEvent;
		public delegate void AddEventHandler(DictionaryEventArgs pAddEventArgs);
		public event RemoveEventHandler RemoveEvent;
		public delegate void RemoveEventHandler(DictionaryEventArgs pRemoveEventArgs);
		public event ClearEventHandler ClearEvent;
		public delegate void ClearEventHandler(DictionaryClearEventArgs pClearEventArgs);
		public event ChangedEventHandler ChangedEvent;
		public delegate void ChangedEventHandler(DictionaryEventArgs pChangedEventArgs);
		
		private Dictionary<TKey, TItem> _ElementStorage;
		
		//Important:  Classes that use KeyedCollections as a base must include the default constructor
		public DynamicEditableDictionary() {
			//This class uses a basic dictionary as its basic storage mechanism
			_ElementStorage = new Dictionary<TKey, TItem>();
		}
		
		//Default method that knows how to return the relevant key for a given Item
		protected override TKey GetKeyForItem(TItem item) {
			//This is where we figure out how to generate a key based upon the value
			//If the object exists to begin with, there had better be a way...
			TKey kRetval = default(TKey);
			// The lookup matches by hash code only, so two distinct items with equal hash codes
			// resolve to whichever key the scan reaches first.
			if (_ElementStorage.ContainsValue(item)) {
				foreach (TKey k in _ElementStorage.Keys) {
					TItem idx = _ElementStorage[k];
					if (item.GetHashCode() == idx.GetHashCode()) {
						kRetval = k;
						break;
					}	//	if (item.GetHashCode()...
				}	//	for each (TKey k...
			} //	if (_ElementStorage.ContainsValue(item)
			// An item not held in storage yields default(TKey), for example 0 for an int key or
			// null for a string key.
			return kRetval;
		}	//	protected override TKey GetKeyForItem
		
		//Dictionary method implementations
		#region Dictionary<TKey, TItem> Methods
		public void Clear() {
			//RaiseEvent ClearEvent
			if (ClearEvent != null)
				ClearEvent(new DictionaryClearEventArgs());
			// ClearEvent fires before the storage is emptied, so handlers can still read every
			// entry.
			_ElementStorage.Clear();
		}
		
		/// <summary>
		/// AddEvent fires before the insert, so a duplicate key still raises the event and then
		/// throws from the underlying dictionary.
		/// </summary>
		public void Add(TKey key, TItem value) {
			//RaiseEvent AddEvent
			if (AddEvent != null)
				AddEvent(new DictionaryEventArgs(key, value, value));
			_ElementStorage.Add(key, value);
		}
		
		public bool ContainsKey(TKey key) {
			return _ElementStorage.ContainsKey(key);
		}
		
		public ICollection<TKey> Keys {
			get { return _ElementStorage.Keys; }
		}
		
		public bool TryGetValue(TKey key, out TItem value) {
			return _ElementStorage.TryGetValue(key, out value);
		}
		
		public ICollection<TItem> Values {
			get { return _ElementStorage.Values; }
		}
		
		/// <summary>
		/// Assigning null removes the key, and assigning a value equal to the stored one raises no
		/// event and leaves the stored value in place.
		/// </summary>
		public TItem this[TKey key] {
			get { return _ElementStorage[key]; }
			set {
				TItem tValue = value;
				//Determine what type of change is being applied by the change to the value
				if (tValue != null && _ElementStorage.ContainsKey(key) && !_ElementStorage[key].Equals(tValue)) {
					//RaiseEvent ChangedEvent
					if (ChangedEvent != null)
						ChangedEvent(new DictionaryEventArgs(key, tValue, _ElementStorage[key]));
					// ChangedEvent carries the new value as NewValue and the still-stored value as
					// OldValue, because it fires before the overwrite.
					_ElementStorage[key] = tValue;
				}	//	if set and not null, and dictionary contains the key, and if changing values...
				else if (tValue != null && !_ElementStorage.ContainsKey(key)) {
					//RaiseEvent AddEvent
					if (AddEvent != null)
						AddEvent(new DictionaryEventArgs(key, tValue, tValue));
					_ElementStorage[key] = tValue;
				}	//	if value is not null and the dictionary doesn't contain the key...
				else if (tValue == null && _ElementStorage.ContainsKey(key)) {
					//RaiseEvent RemoveEvent
					if (RemoveEvent != null)
						RemoveEvent(new DictionaryEventArgs(key, _ElementStorage[key], _ElementStorage[key]));
					// Assigning null to a key that is absent does nothing and raises no event.
					_ElementStorage.Remove(key);
				}	//	if the value is null, and the dictionary contains the key...
			}	//	set...
		}	//	this[TKey key]...
		#endregion	//	Dictionary<TKey, TItem> Methods
		
		//ICollection<KeyValuePair<TKey, TItem> Implementation
		#region ICollection<KeyValuePair<TKey, TItem>> Members
		public void Add(KeyValuePair<TKey, TItem> item) {
			//RaiseEvent AddEvent
			if (AddEvent != null)
				AddEvent(new DictionaryEventArgs(item.Key, item.Value, item.Value));
			_ElementStorage.Add(item.Key, item.Value);
		}	//	void Add...

		public bool Contains(KeyValuePair<TKey, TItem> item) {
			//	return true if the key exists, and the storage mechanism holds the exact value...
			if (_ElementStorage.ContainsKey(item.Key) && 
				_ElementStorage[item.Key].GetHashCode() == item.Value.GetHashCode()) {
				return true;
			}	//	if contains KeyValuePair.Key...
			return false;
		}	//	bool Contains...

		public void CopyTo(KeyValuePair<TKey, TItem>[] array, int arrayIndex) {
			//	1.  Tests to make sure that the array wasn't null, and the arrayIndex isn't out of bounds
			//		in the existing array...
			if (array == null) {
				throw new System.ArgumentNullException();
			}	//	if array == null...
			// A zero-length array is rejected even when the dictionary is empty, because index 0
			// is not below the length.
			if (array.GetLength(0) <= arrayIndex || arrayIndex < 0) {
				throw new System.ArgumentOutOfRangeException();
			}	//	if array.length <= arrayIndex || arrayIndex < 0...
			//	2.  Need to make sure that the count + arrayIndex doesn't go over the bounds of the array...
			if (array.GetLength(0) - arrayIndex < _ElementStorage.Count) {
				throw new System.ArgumentException();
			}	//	if array.Length -
			//	3.  Actual copy process...
			foreach (TKey key in _ElementStorage.Keys) {
				TItem oItem = _ElementStorage[key];
				array[arrayIndex] = new KeyValuePair<TKey, TItem>(key, oItem);
				arrayIndex++;
			}	//	for each...
		}	//	void CopyTo...

		public bool IsReadOnly {
			get { return false; }
		}	//	bool IsReadOnly...

		/// <summary>
		/// Removal goes by key alone, and the pair's value is never compared with the stored one.
		/// </summary>
		public bool Remove(KeyValuePair<TKey, TItem> item) {
			bool blnRetVal = false;
			//	because we need to determine what the value is in order to signal a proper removal statement...
			if (_ElementStorage.ContainsKey(item.Key)) {
				//RaiseEvent RemoveEvent
				if (RemoveEvent != null)
					RemoveEvent(new DictionaryEventArgs(item.Key, _ElementStorage[item.Key], _ElementStorage[item.Key]));
				blnRetVal = _ElementStorage.Remove(item.Key);
			}	//	if keyvaluePair.Key exists...
			return blnRetVal;
		}	//	bool Remove...
		#endregion	//	ICollection<KeyValuePair<TKey, TItem>> members
		
		//IEnumerable<KeyValuePair<TKey, TItem>> implementation...
		#region IEnumerable<KeyValuePair<TKey, TItem>> Members
		public IEnumerator<KeyValuePair<TKey, TItem>> GetEnumerator() {
			// Enumeration reads the private storage, not the KeyedCollection base list that the
			// Add and indexer members never fill.
			return _ElementStorage.GetEnumerator();
		}
		#endregion
		//	Self-collected operation...
		//Operations without a direct parent method from Dictionary...
		#region Private MyBase Methods
		public int Count {
			get { return _ElementStorage.Count; }
		}
		/// <summary>
		/// This explicit member removes the key from the private storage and raises RemoveEvent.
		/// </summary>
		bool IDictionary<TKey, TItem>.Remove(TKey h) => Remove(new KeyValuePair<TKey, TItem>(h, default(TItem)));
		#endregion
		//	tertiary dictionary class	...
		#region EventArgs
		public class DictionaryClearEventArgs : EventArgs { }
		/// <summary>
		/// For an add or remove, NewValue and OldValue hold the same item; only a change gives them
		/// different values.
		/// </summary>
		public class DictionaryEventArgs : EventArgs {
			private TKey _Key;
			private TItem _NewValue;
			private TItem _OldValue;
			public DictionaryEventArgs(TKey Key, TItem NValue, TItem OValue) {
				this._Key = Key;
				this._NewValue = NValue;
				this._OldValue = OValue;
			}
			public TKey Key {
				get { return _Key; }
			}	//	Key...
			public TItem NewValue {
				get { return _NewValue; }
			}
			public TItem OldValue {
				get { return _OldValue; }
			}
		}
		#endregion	//	EventArgs
	}			//	DynamicEditableDictionary class...
}		//	namespace PluginArchitecture...
