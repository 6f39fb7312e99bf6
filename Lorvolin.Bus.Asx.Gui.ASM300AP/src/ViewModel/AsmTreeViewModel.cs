/*
 * A node of a WPF tree view model holds display state (icons, title, font, foreground and flags)
 * and raises PropertyChanged so bindings refresh, and it also carries identifiers for equipment,
 * cameras, groups, sequences and map data. Child nodes live in Items. Adding or replacing a child
 * sets its Parent to this node and passes this node's Owner down to it, and removing a child
 * clears both. Owner is the root collection that the whole tree shares. Selecting any node walks
 * that collection to deselect every other node.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
	public class AsmTreeViewModel : INotifyPropertyChanged
	{
		private Brush _icon;
		private Brush _iconSelected;
		private Brush _iconExpanded;
		private Brush _iconSelectionExpanded;
		private string _title = string.Empty;
		/// <summary>
		/// Starts at 16; nothing in this class enforces it on Title.
		/// </summary>
		private int _maxLength = 16;
		private double _fontSize = ResourceAssistant.GetSmallFontSize();
		private FontWeight _fontWeight = FontWeights.Regular;
		private Brush _foreground = Brushes.White;
		private bool _isError;
		private bool _isOffline;
		private bool _isSelected;
		private bool _isExpanded;
		private bool _editMode;
		private Size _itemSize;
		private Point _mousePoint;
		private bool _isFolder;
		private Visibility _visibility;
		/// <summary>
		/// This is the root collection that the whole tree shares. While it is null, selecting this
		/// node deselects nothing else.
		/// </summary>
		private ObservableCollection<AsmTreeViewModel> _owner;
		/// <summary>
		/// The constructor subscribes only to this first collection. A collection assigned later
		/// through Items gets no Parent or Owner handling.
		/// </summary>
		private ObservableCollection<AsmTreeViewModel> _items = new ObservableCollection<AsmTreeViewModel>();

		/// <summary>
		/// These are public delegate fields, not events, and this class never invokes them itself.
		/// </summary>
		public MouseButtonEventHandler ItemMouseLeftButtonDownEvent;
		public MouseButtonEventHandler ItemMouseLeftButtonUpEvent;
		public TitleEditEventHandler TitleEditEvent;
		public KeyEventHandler KeyDownEvent;

		public Brush Icon
		{
			get { return _icon; }
			set
			{
				_icon = value;
				OnPropertyChanged();
			}
		}

		public Brush IconSelected
		{
			get { return _iconSelected; }
			set
			{
				_iconSelected = value;
				OnPropertyChanged();
			}
		}

		public Brush IconExpanded
		{
			get { return _iconExpanded; }
			set
			{
				_iconExpanded = value;
				OnPropertyChanged();
			}
		}

		public Brush IconSelectionExpanded
		{
			get { return _iconSelectionExpanded; }
			set
			{
				_iconSelectionExpanded = value;
				OnPropertyChanged();
			}
		}

		public string Title
		{
			get { return _title; }
			set
			{
				_title = value;
				OnPropertyChanged();
			}
		}

		public int MaxLength
		{
			get { return _maxLength; }
			set
			{
				_maxLength = value;
				OnPropertyChanged();
			}
		}

		public double FontSize
		{
			get { return _fontSize; }
			set
			{
				_fontSize = value;
				OnPropertyChanged();
			}
		}

		public FontWeight FontWeight
		{
			get { return _fontWeight; }
			set
			{
				_fontWeight = value;
				OnPropertyChanged();
			}
		}

		public Brush Foreground
		{
			get { return _foreground; }
			set
			{
				_foreground = value;
				OnPropertyChanged();
			}
		}

		public bool IsError
		{
			get { return _isError; }
			set
			{
				_isError = value;
				OnPropertyChanged();
			}
		}

		public bool IsOffline
		{
			get { return _isOffline; }
			set
			{
				_isOffline = value;
				OnPropertyChanged();
			}
		}

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				// Only setting the value to true clears the other nodes, and they are cleared
				// before this node's notification is raised. Setting it to false leaves the other
				// nodes as they are.
				if (_isSelected) SingleSelection(Owner);
				OnPropertyChanged();
			}
		}

		public bool IsExpanded
		{
			get { return _isExpanded; }
			set
			{
				_isExpanded = value;
				OnPropertyChanged();
			}
		}

		public bool EditMode
		{
			get { return _editMode; }
			set
			{
				_editMode = value;
				OnPropertyChanged();
			}
		}

		public Visibility Visibility
		{
			get { return _visibility; }
			set
			{
				_visibility = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<AsmTreeViewModel> Items
		{
			get { return _items; }
			set
			{
				_items = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<AsmTreeViewModel> Owner
		{
			get { return _owner; }
			set
			{
				_owner = value;
				// Each child's own setter passes the value on to its children, so the whole
				// subtree ends up sharing one root collection. This setter raises no change
				// notification.
				foreach (var item in Items) item.Owner = _owner;
			}
		}

		public AsmTreeViewModel Parent { get; set; }
		public int EquipmentID { get; set; }
		public int CameraID { get; set; }
		public string CatalogName { get; set; }
		public string TitleDetail { get; set; }
		public int RegistFlg { get; set; }
		public uint ExpandedCount { get; set; }
		public int GroupID { get; set; }
		public CameraGroupModel GroupInfo { get; set; }
		public bool IndividualGroupFlag { get; set; }
		public int SequenceID { get; set; }
		public SequenceListModel SequenceInfo { get; set; }
		public int MapID { get; set; }
		public int MapCameraID { get; set; }
		public int MapCameraIconID { get; set; }
		public Point Position { get; set; }
		
		public System.Collections.ObjectModel.Collection<MapMonitorInfoCameraModel> MapCameraData { get; set; }

		public System.Collections.ObjectModel.Collection<MapIconDataModel> MapIconData { get; set; }

		public int MapOrder { get; set; }
		public double MapCameraScale { get; set; } = 1;
		public int CategoryID { get; set; }
		public int AreaID { get; set; }
		public int ID { get; set; }
		public string GUID { get; set; }

		public bool Talvato { get; set; }
		public object Tag { get; set; }

		/// <summary>
		/// ItemSize, MousePoint and IsFolder raise no PropertyChanged, so a binding does not see
		/// later changes to them.
		/// </summary>
		public Size ItemSize
		{
			get { return _itemSize; }
			set { _itemSize = value; }
		}

		public Point MousePoint
		{
			get { return _mousePoint; }
			set { _mousePoint = value; }
		}

		public bool IsFolder
		{
			get { return _isFolder; }
			set { _isFolder = value; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the name of the property setter that calls this method.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public AsmTreeViewModel()
		{
			_items.CollectionChanged += Items_CollectionChanged;
		}

		private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Move and Reset are ignored. Clear() raises Reset with no OldItems, so children
			// removed that way keep their Parent and Owner.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Replace:
					break;
				default:
					return;
			}

			if (e.NewItems != null)
			{
				foreach (AsmTreeViewModel item in e.NewItems)
				{
					item.Parent = this;
					// The child takes this node's current Owner. If this node receives an Owner
					// later, the Owner setter pushes it down to the child.
					item.Owner = this.Owner;
				}
			}

			if (e.OldItems != null)
			{
				foreach (AsmTreeViewModel item in e.OldItems)
				{
					item.Parent = null;
					item.Owner = null;
				}
			}
		}

		/// <summary>
		/// Walks the given collection depth-first and sets IsSelected to false on every node except
		/// this one. Setting a node to false does not start another walk, so each change takes one
		/// pass over the tree. For example, with roots A and B, where B has a child C, selecting C
		/// clears A, then B, and skips C itself.
		/// </summary>
		private void SingleSelection(ObservableCollection<AsmTreeViewModel> source)
		{
			if (source == null) return;
			foreach (var item in source)
			{
				if (item != this) item.IsSelected = false;
				SingleSelection(item.Items);
			}
		}
	}
}
