using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.Collections
{
	/// <summary>
	/// Base of every business object list. Items removed from the list are remembered and
	/// deleted from the database when the list is saved. The list can be bound to a grid.
	/// </summary>
	public abstract class BaseList : CollectionBase, IBindingList
	{
		protected DatabaseAccess dbAccess;

		ArrayList removedItems = new ArrayList();
		bool allowNew = true;

		/// <summary>
		/// Raised when an item is added to or removed from the list.
		/// </summary>
		public event EventHandler BusinessObjectListChanged;

		public event ListChangedEventHandler ListChanged;

		#region Abstract Members

		protected abstract int GetParentID();
		public abstract object GetNewItem();
		protected abstract bool IsValidType(object reqObject);

		#endregion

		#region List Operations

		/// <summary>
		/// Adds an item; an item loaded without a DatabaseAccess takes the list's.
		/// </summary>
		public int Add(object item)
		{
			IsValidType(item);
			BaseItem baseItem = (BaseItem)item;
			baseItem.UseDatabase(dbAccess);
			if (!baseItem.IsNewObject())
			{
				baseItem.AcceptValues();
			}
			// InnerList, as List would call this Add again through IList.
			int index = this.InnerList.Add(item);
			OnInsertComplete(index, item);
			return index;
		}

		public void Remove(object item)
		{
			int index = this.InnerList.IndexOf(item);
			if (index >= 0)
			{
				this.InnerList.RemoveAt(index);
				OnRemoveComplete(index, item);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((BaseItem)value).BusinessObjectChanged += new EventHandler(Item_BusinessObjectChanged);
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			BaseItem item = (BaseItem)value;
			item.BusinessObjectChanged -= new EventHandler(Item_BusinessObjectChanged);
			if (!item.IsNewObject())
			{
				removedItems.Add(item);
			}
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
		}

		protected override void OnClearComplete()
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		void Item_BusinessObjectChanged(object sender, EventArgs e)
		{
			if (BusinessObjectListChanged != null)
			{
				BusinessObjectListChanged(this, EventArgs.Empty);
			}
		}

		void OnListChanged(ListChangedEventArgs e)
		{
			if (e.ListChangedType != ListChangedType.Reset && BusinessObjectListChanged != null)
			{
				BusinessObjectListChanged(this, EventArgs.Empty);
			}
			if (ListChanged != null)
			{
				ListChanged(this, e);
			}
		}

		#endregion

		#region Data Operations

		/// <summary>
		/// Deletes the removed items and saves the others under the given parent, inside the
		/// caller's transaction.
		/// </summary>
		public void Save(OleDbCommand command, DatabaseType databaseType, int parentID, string userName)
		{
			foreach (BaseItem item in removedItems)
			{
				item.Delete(command, databaseType, userName);
			}
			removedItems.Clear();

			foreach (BaseItem item in this.InnerList)
			{
				item.SetParentID(parentID);
				item.Save(command, databaseType, userName);
				item.AcceptValues();
			}
		}

		/// <summary>
		/// Deletes every item of the list, and those already removed from it.
		/// </summary>
		public void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			foreach (BaseItem item in removedItems)
			{
				item.Delete(command, databaseType, userName);
			}
			removedItems.Clear();

			foreach (BaseItem item in this.InnerList)
			{
				item.Delete(command, databaseType, userName);
			}
		}

		public bool Validate()
		{
			foreach (BaseItem item in this.InnerList)
			{
				if (!item.Validate())
				{
					return false;
				}
			}
			return true;
		}

		public bool IsChanged()
		{
			if (removedItems.Count > 0)
			{
				return true;
			}
			foreach (BaseItem item in this.InnerList)
			{
				if (item.IsChanged() || item.IsNewObject())
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region IBindingList

		public bool AllowNew
		{
			get { return allowNew; }
			set { allowNew = value; }
		}

		public bool AllowEdit { get { return true; } }
		public bool AllowRemove { get { return true; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return false; } }
		public bool SupportsSorting { get { return false; } }
		public bool IsSorted { get { return false; } }
		public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
		public PropertyDescriptor SortProperty { get { return null; } }

		/// <summary>
		/// Adds a new item of the list's type, belonging to the list's parent (a grid's new row).
		/// </summary>
		public object AddNew()
		{
			BaseItem item = (BaseItem)GetNewItem();
			item.SetParentID(GetParentID());
			Add(item);
			return item;
		}

		public void AddIndex(PropertyDescriptor property) { }
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
		public void RemoveIndex(PropertyDescriptor property) { }
		public void RemoveSort() { throw new NotSupportedException(); }

		#endregion
	}
}
