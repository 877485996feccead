/*
 * Wraps a generic enumerator of string keys and JsonData values so it can serve where the
 * non-generic IDictionaryEnumerator is required, forwarding MoveNext and Reset to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
	internal class OrderedDictionaryEnumerator : IDictionaryEnumerator
	{
		IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;
		

		public object Current {
			get { return Entry; }
		}

		public DictionaryEntry Entry {
			get {
				// Reads the wrapped enumerator's current pair, so Entry, Key and Value are only
				// meaningful after MoveNext has returned true.
				KeyValuePair<string, JsonData> curr = list_enumerator.Current;
				return new DictionaryEntry (curr.Key, curr.Value);
			}
		}

		public object Key {
			get { return list_enumerator.Current.Key; }
		}

		public object Value {
			get { return list_enumerator.Current.Value; }
		}


		public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
		{
			list_enumerator = enumerator;
		}


		public bool MoveNext ()
		{
			return list_enumerator.MoveNext ();
		}

		public void Reset ()
		{
			list_enumerator.Reset ();
		}
	}
}
