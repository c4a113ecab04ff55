using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Torritix.Clarity.Controls
{
  public class Torritix_ListView : ListView
  {
    private bool _syncing;
    private GridViewColumn _currentSortByColumn;

    public static readonly DependencyProperty ColumnMinWidthProperty =
      DependencyProperty.Register("ColumnMinWidth", typeof(double), typeof(Torritix_ListView), new FrameworkPropertyMetadata(0.0));
    public static readonly DependencyProperty SortByProperty =
        DependencyProperty.Register("SortBy", typeof(string), typeof(Torritix_ListView), new FrameworkPropertyMetadata(null, SortByChanged));
    public static readonly DependencyProperty SortDirectionProperty =
        DependencyProperty.Register("SortDirection", typeof(ListSortDirection?), typeof(Torritix_ListView), new FrameworkPropertyMetadata(null, SortDirectionChanged));
    public static readonly DependencyProperty SortPropertyNameProperty =
        DependencyProperty.RegisterAttached("SortPropertyName", typeof(string), typeof(Torritix_ListView));
    public static readonly DependencyProperty MouseDoubleClickCommandProperty =
        DependencyProperty.Register("MouseDoubleClickCommand", typeof(ICommand), typeof(Torritix_ListView), new FrameworkPropertyMetadata(null));
    public static readonly DependencyProperty MouseDoubleClickCommandParameterProperty =
        DependencyProperty.Register("MouseDoubleClickCommandParameter", typeof(object), typeof(Torritix_ListView), new FrameworkPropertyMetadata(null));

    public Torritix_ListView()
      : base()
    {
      AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));
      AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(ThumbDragDelta), true);
    }
   
    public double ColumnMinWidth
    {
      get { return (double)GetValue(ColumnMinWidthProperty); }
      set { SetValue(ColumnMinWidthProperty, value); }
    }

    public string SortBy
    {
      get { return (string)GetValue(SortByProperty); }
      set { SetValue(SortByProperty, value); }
    }

    private static void SortByChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
    {
      var listView = instance as Torritix_ListView;
      if (listView != null && !listView._syncing)
      {
        listView.UpdateSort();
      }
    }

    public ListSortDirection? SortDirection
    {
      get { return (ListSortDirection?)GetValue(SortDirectionProperty); }
      set { SetValue(SortDirectionProperty, value); }
    }

    private static void SortDirectionChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
    {
      var listView = instance as Torritix_ListView;
      if (listView != null && !listView._syncing && !string.IsNullOrEmpty(listView.SortBy))
      {
        listView.UpdateSort();
      }
    }
    private void UpdateSort()
    {
      if (!string.IsNullOrEmpty(SortBy))
      {
        var gridView = View as GridView;
        if (gridView != null && gridView.Columns != null && gridView.Columns.Count > 0)
        {
          foreach (GridViewColumn column in gridView.Columns)
          {
            var propName = GetSortPropertyName(column);
            if (SortBy == propName)
            {
              Sort(column, SortDirection);
              break;
            }
          }
        }
      }
      else
      {
        Sort(null, null);
      }
    }

    public static string GetSortPropertyName(GridViewColumn obj)
    {
      return obj == null ? null : (string)obj.GetValue(SortPropertyNameProperty);
    }

    public static void SetSortPropertyName(GridViewColumn obj, string value)
    {
      obj.SetValue(SortPropertyNameProperty, value);
    }

    private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
    {
      var headerClicked = e.OriginalSource as GridViewColumnHeader;
      if (headerClicked != null && GetSortPropertyName(headerClicked.Column) != null)
      {
        Sort(headerClicked.Column);
      }
    }

    private void Sort(GridViewColumn newSortByColumn, ListSortDirection? newDirection = null)
    {
      ICollectionView dataView = null;

      if (newSortByColumn == null || !(newSortByColumn.Header is GridViewColumnHeader || newSortByColumn.Header is string))
      {
        dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);
        if (dataView != null)
        {
          dataView.SortDescriptions.Clear();
          dataView.Refresh();

          if (_currentSortByColumn != null)
          {
            if (_currentSortByColumn.Header is GridViewColumnHeader currentHeader) currentHeader.Tag = null;
            _currentSortByColumn = null;
          }
          _syncing = true;
          SortDirection = null;
          SortBy = null;
          _syncing = false;

        }
        return;
      }

      if (newSortByColumn != _currentSortByColumn &&
          _currentSortByColumn != null)
      {
        if (_currentSortByColumn.Header is GridViewColumnHeader currentHeader) currentHeader.Tag = null;
      }

      // a plain-text header has no header object to show the direction, so its Tag goes on a spare one
      var newSortByColumnHeader = newSortByColumn.Header as GridViewColumnHeader ?? new GridViewColumnHeader();

      if (newDirection != null)
      {
        if (newDirection.Value == ListSortDirection.Descending)
        {
          newSortByColumnHeader.Tag = "Descending";
        }
        else
        {
          newSortByColumnHeader.Tag = "Ascending";
        }
      }
      else
      {
        if (newSortByColumn != _currentSortByColumn)
        {
          newSortByColumnHeader.Tag = "Ascending";
          newDirection = ListSortDirection.Ascending;
        }
        else
        {
          if (SortDirection == ListSortDirection.Ascending)
          {
            newSortByColumnHeader.Tag = "Descending";
            newDirection = ListSortDirection.Descending;
          }
          else
          {
            newSortByColumnHeader.Tag = "Ascending";
            newDirection = ListSortDirection.Ascending;
          }
        }
      }

      var newSortBy = GetSortPropertyName(newSortByColumn);
      
      if (String.IsNullOrEmpty(newSortBy))
      {
        newSortBy = newSortByColumn.Header as string;
      }

      dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);

      if (dataView != null)
      {
        dataView.SortDescriptions.Clear();
        var sortDescription = new SortDescription(newSortBy, newDirection.Value);
        dataView.SortDescriptions.Add(sortDescription);
        dataView.Refresh();

        _currentSortByColumn = newSortByColumn;
        _syncing = true;
        SortDirection = newDirection;
        SortBy = newSortBy;
        _syncing = false;
      }
    }

    private void ThumbDragDelta(object sender, DragDeltaEventArgs e)
    {

      var obj = e.OriginalSource as Control;

      if (obj != null)
      {
        try
        {
          var header = obj.TemplatedParent as GridViewColumnHeader;
          if (header != null)
          {
            if (header.Column.ActualWidth < this.ColumnMinWidth)
            {
              header.Column.Width = this.ColumnMinWidth;
            }
            if (header.Column.ActualWidth < header.MinWidth)
            {
              header.Column.Width = header.MinWidth;
            }
          }
        }
        catch (Exception)
        {
          return;
        }
      }
    }

    public ICommand MouseDoubleClickCommand
    {
      get
      {
        return (ICommand)this.GetValue(MouseDoubleClickCommandProperty);
      }
      set
      {
        this.SetValue(MouseDoubleClickCommandProperty, value);
      }
    }

    public object MouseDoubleClickCommandParameter
    {
      get
      {
        return this.GetValue(MouseDoubleClickCommandParameterProperty);
      }
      set
      {
        this.SetValue(MouseDoubleClickCommandParameterProperty, value);
      }
    }

    protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
    {
      base.OnMouseDoubleClick(e);
      if (this.MouseDoubleClickCommand != null &&
        this.MouseDoubleClickCommand.CanExecute(this.MouseDoubleClickCommandParameter))
      {
        this.MouseDoubleClickCommand.Execute(this.MouseDoubleClickCommandParameter);
      }
    }
  }
}
