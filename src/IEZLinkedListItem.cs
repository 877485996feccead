/*
 * Generic prev and next links for an item kept in a doubly linked list.
 */
using UnityEngine;

public interface IEZLinkedListItem<T> {
	T prev { get; set; }
	T next { get; set; }
}
