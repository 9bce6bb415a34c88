// Stand-in for the maker's grid library (data part), which no registry serves: sortable binding
// lists, groups of rows under a header row, and a filter, written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace VMware.CustomControls.GridViewEx.Data
{
   public class SortableBindingList<T> : BindingList<T>
   {
      private PropertyDescriptor mSortProperty;
      private ListSortDirection mSortDirection;

      public SortableBindingList()
      {
      }

      /// <summary>
      /// Takes a copy, so the given list may change afterwards.
      /// </summary>
      public SortableBindingList( IEnumerable<T> items ) : base( new List<T>( items ) )
      {
      }

      protected override bool SupportsSortingCore { get { return true; } }
      protected override bool IsSortedCore { get { return mSortProperty != null; } }
      protected override PropertyDescriptor SortPropertyCore { get { return mSortProperty; } }
      protected override ListSortDirection SortDirectionCore { get { return mSortDirection; } }

      protected override void ApplySortCore( PropertyDescriptor property, ListSortDirection direction )
      {
         mSortProperty = property;
         mSortDirection = direction;
         ( (List<T>)Items ).Sort( new PropertyComparer( property, direction ).Compare );
         OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
      }

      protected override void RemoveSortCore()
      {
         mSortProperty = null;
      }
   }

   /// <summary>
   /// Compares two items by one property, for sorting.
   /// </summary>
   internal class PropertyComparer
   {
      private PropertyDescriptor mProperty;
      private int mSign;

      public PropertyComparer( PropertyDescriptor property, ListSortDirection direction )
      {
         mProperty = property;
         mSign = direction == ListSortDirection.Ascending ? 1 : -1;
      }

      public int Compare( object x, object y )
      {
         return mSign * Comparer.Default.Compare( mProperty.GetValue( x ), mProperty.GetValue( y ) );
      }

      public int Compare<T>( T x, T y )
      {
         return Compare( (object)x, (object)y );
      }
   }

   /// <summary>
   /// A group of items shown under a header row; the header row's bound item is the group.
   /// </summary>
   public interface IBindingGroup
   {
      string Name { get; }
      IList Items { get; }
      Type ItemType { get; }
      bool Collapsed { get; set; }
   }

   public class BindingGroup<T> : IBindingGroup
   {
      private SortableBindingList<T> mItems;
      private string mName;

      public BindingGroup( SortableBindingList<T> items, string name )
      {
         mItems = items;
         mName = name;
      }

      public string Name { get { return mName; } }
      public IList Items { get { return mItems; } }
      public Type ItemType { get { return typeof( T ); } }
      public bool Collapsed { get; set; }
   }

   public class BindingGroupList<T> : List<BindingGroup<T>>
   {
      public void AddBindingGroup( BindingGroup<T> group )
      {
         Add( group );
      }
   }

   /// <summary>
   /// Matches an item when the filter text is empty or is found, ignoring case, in one of the
   /// named properties.
   /// </summary>
   public class StringPropertyFilter
   {
      private string mText = "";
      public List<string> PropertyNames = new List<string>();
      public event EventHandler Changed;

      public string FilterText
      {
         get { return mText; }
         set
         {
            mText = value ?? "";
            if ( Changed != null ) {
               Changed( this, EventArgs.Empty );
            }
         }
      }

      public bool Matches( object item )
      {
         if ( mText.Length == 0 ) {
            return true;
         }
         PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( item );
         foreach ( string name in PropertyNames ) {
            object value = properties[name] == null ? null : properties[name].GetValue( item );
            if ( value != null && value.ToString().IndexOf( mText, StringComparison.OrdinalIgnoreCase ) >= 0 ) {
               return true;
            }
         }
         return false;
      }
   }

   /// <summary>
   /// The rows a grid shows for a list of groups: each group with a matching item as a header row,
   /// then, unless collapsed, its items that pass the filter, sorted within the group.
   /// </summary>
   public class FilterableBindingList : IBindingList, ITypedList
   {
      private IList mOriginal = new ArrayList();
      private StringPropertyFilter mFilter;
      private List<object> mRows = new List<object>();
      private PropertyDescriptor mSortProperty;
      private ListSortDirection mSortDirection;

      public event ListChangedEventHandler ListChanged;

      public IList OriginalList
      {
         get { return mOriginal; }
         set { mOriginal = value; Refresh(); }
      }

      public StringPropertyFilter Filter
      {
         get { return mFilter; }
         set
         {
            mFilter = value;
            mFilter.Changed += delegate { Refresh(); };
            Refresh();
         }
      }

      public IEnumerator GetEnumeratorForAllItemsWithoutGroupHeaders()
      {
         foreach ( IBindingGroup group in mOriginal ) {
            foreach ( object item in group.Items ) {
               yield return item;
            }
         }
      }

      public void Refresh()
      {
         mRows.Clear();
         foreach ( IBindingGroup group in mOriginal ) {
            List<object> items = new List<object>();
            foreach ( object item in group.Items ) {
               if ( mFilter == null || mFilter.Matches( item ) ) {
                  items.Add( item );
               }
            }
            if ( items.Count == 0 ) {
               continue;
            }
            if ( mSortProperty != null ) {
               items.Sort( new PropertyComparer( mSortProperty, mSortDirection ).Compare );
            }
            mRows.Add( group );
            if ( !group.Collapsed ) {
               mRows.AddRange( items );
            }
         }
         if ( ListChanged != null ) {
            ListChanged( this, new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
         }
      }

      public PropertyDescriptorCollection GetItemProperties( PropertyDescriptor[] listAccessors )
      {
         List<PropertyDescriptor> result = new List<PropertyDescriptor>();
         if ( mOriginal.Count > 0 ) {
            foreach ( PropertyDescriptor property in TypeDescriptor.GetProperties( ( (IBindingGroup)mOriginal[0] ).ItemType ) ) {
               result.Add( new ItemPropertyDescriptor( property ) );
            }
         }
         return new PropertyDescriptorCollection( result.ToArray() );
      }

      public string GetListName( PropertyDescriptor[] listAccessors ) { return ""; }

      public object this[int index] { get { return mRows[index]; } set { throw new NotSupportedException(); } }
      public int Count { get { return mRows.Count; } }
      public IEnumerator GetEnumerator() { return mRows.GetEnumerator(); }
      public bool Contains( object value ) { return mRows.Contains( value ); }
      public int IndexOf( object value ) { return mRows.IndexOf( value ); }
      public void CopyTo( Array array, int index ) { ( (ICollection)mRows ).CopyTo( array, index ); }

      public bool SupportsSorting { get { return true; } }
      public bool IsSorted { get { return mSortProperty != null; } }
      public PropertyDescriptor SortProperty { get { return mSortProperty; } }
      public ListSortDirection SortDirection { get { return mSortDirection; } }

      public void ApplySort( PropertyDescriptor property, ListSortDirection direction )
      {
         mSortProperty = property;
         mSortDirection = direction;
         Refresh();
      }

      public void RemoveSort()
      {
         mSortProperty = null;
         Refresh();
      }

      public bool AllowNew { get { return false; } }
      public bool AllowEdit { get { return true; } }
      public bool AllowRemove { get { return false; } }
      public bool SupportsChangeNotification { get { return true; } }
      public bool SupportsSearching { get { return false; } }
      public bool IsReadOnly { get { return true; } }
      public bool IsFixedSize { get { return true; } }
      public bool IsSynchronized { get { return false; } }
      public object SyncRoot { get { return this; } }
      public object AddNew() { throw new NotSupportedException(); }
      public void AddIndex( PropertyDescriptor property ) { }
      public void RemoveIndex( PropertyDescriptor property ) { }
      public int Find( PropertyDescriptor property, object key ) { throw new NotSupportedException(); }
      public int Add( object value ) { throw new NotSupportedException(); }
      public void Clear() { throw new NotSupportedException(); }
      public void Insert( int index, object value ) { throw new NotSupportedException(); }
      public void Remove( object value ) { throw new NotSupportedException(); }
      public void RemoveAt( int index ) { throw new NotSupportedException(); }

      /// <summary>
      /// An item property that a header row has no value for.
      /// </summary>
      private class ItemPropertyDescriptor : PropertyDescriptor
      {
         private PropertyDescriptor mInner;

         public ItemPropertyDescriptor( PropertyDescriptor inner ) : base( inner )
         {
            mInner = inner;
         }

         public override object GetValue( object component )
         {
            return component is IBindingGroup ? null : mInner.GetValue( component );
         }

         public override void SetValue( object component, object value )
         {
            if ( !( component is IBindingGroup ) ) {
               mInner.SetValue( component, value );
            }
         }

         public override Type ComponentType { get { return mInner.ComponentType; } }
         public override bool IsReadOnly { get { return mInner.IsReadOnly; } }
         public override Type PropertyType { get { return mInner.PropertyType; } }
         public override bool CanResetValue( object component ) { return false; }
         public override void ResetValue( object component ) { }
         public override bool ShouldSerializeValue( object component ) { return false; }
      }
   }
}
