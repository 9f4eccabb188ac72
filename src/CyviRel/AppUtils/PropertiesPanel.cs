/*
 * Draws one object version's properties as a label/value grid. Setting ObjectVersion with Vault
 * already set loads the display values. Class, created and modified values become header strings;
 * the rest are kept as rows, and the widest label and value are measured. Each paint lays out
 * columns for the current width and draws the bold wrapped title, the info line, created/modified,
 * and then every property row in column 0. It then sets its own Height to fit what it drew.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using CyviRelAPI;
using System.Drawing;
namespace CyviRel.AppUtils
{
	public class PropertiesPanel : Panel
	{
		Vault _v;
		ObjectVersion _ov;
		/// <summary>
		/// Rows to draw, in the order returned. Class, created and modified values are not stored
		/// here, and neither is any value equal to the title.
		/// </summary>
		Collection<PropertyValueForDisplay> _values = new Collection<PropertyValueForDisplay>();
		/// <summary>
		/// Outer margin of each column: 8 px left, top and bottom, none right, so Horizontal is 8.
		/// </summary>
		Padding _colMargin = new Padding(8, 8, 0, 8);
		Padding _textMargin = new Padding(0, 0, 0, 2);
		int _sectionSpace = 15;
		string _info, _created, _modified;
		/// <summary>
		/// Widest value and widest label seen across every load; calculateLayout uses their ratio
		/// to split each column between label and value.
		/// </summary>
		float _widestVal;
		float _widestLabel;
		int _labelHeight;
		int _numCols;
		int _colWidth;
		int _labelWidth;
		int _valWidth;
		const int MinColWidth = 280;
		const int MinLabelWidth = 105;
		const int MinValueWidth = 170;
		int _visibleHeight = -1;
		/// <summary>
		/// One entry per column: Left is the x of the labels, Right is the x of the values, and
		/// Bottom is the running y cursor that the draw calls advance.
		/// </summary>
		Padding[] _cols;

		int _lastDrawnWidth;
		int _allPropsHeight;
		public PropertiesPanel()
		{
			// Assigning Font runs the override below, which measures _labelHeight; every row
			// height depends on that value.
			Font = new Font("Tahoma", 8);
		}
		public Vault Vault
		{
			get{
				return _v;
			}
			set{
				_v = value;
			}
		}
		public ObjectVersion ObjectVersion
		{
			get
			{
				return _ov;
			}
			set
			{
				_ov = value;
				// Any exception from loading is caught and discarded, so this setter never throws.
				// If Vault was not set first, nothing is loaded.
				try
				{
					loadValues();

				}
				catch { }
				
			}
		}
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				using (Graphics g = this.CreateGraphics())
					_labelHeight = (int)g.MeasureString("Ag", Font).Height;
			}
		}
		public int VisibleHeight
		{
			get
			{
				return _visibleHeight;
			}
			set
			{
				if (_visibleHeight != value)
				{
					_visibleHeight = value;
					Refresh();
				}
			}
		}
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			// OnPaint assigns Height, which raises a resize. Repainting only when the width
			// changes keeps that from looping.
			if (_lastDrawnWidth != this.Width)
				Refresh();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if( _v == null || _ov == null )
				return;
			
			calculateLayout(e.Graphics);

			RectangleF titleRect;
			using (Font titleFont = new Font(Font,FontStyle.Bold))
				titleRect = drawMultiLineValue(e.Graphics, _ov.Title, 0,titleFont);

			drawValue(e.Graphics, _info, 0,true);
			int col = 1;
			// With a single column, Created and Modified go below the info line after a gap;
			// otherwise they start at the top of column 1.
			if (_numCols == 1)
			{
				addSpace(0);
				col = 0;
			}
			drawLabel(e.Graphics, "Created",col,false);
			drawValue(e.Graphics, _created, col,false);
			drawLabel(e.Graphics, "Modified", col, false);
			drawValue(e.Graphics, _modified, col,false);

			// Adds a gap below column 0 and moves every other column's cursor to the same y before
			// the property rows.
			setPropertyTops();
			
			foreach (PropertyValueForDisplay pvfd in _values)
			{
				drawLabel(e.Graphics, pvfd.PropertyDefName,0,false);
				drawValue(e.Graphics, pvfd.DisplayValue,0,false);

			}

			Height = _cols[0].Bottom + _colMargin.Bottom;
			
		}
		void calculateLayout(Graphics g)
		{
		
			_lastDrawnWidth = this.Width;

			// For example, Width 600 gives 600/288 = 2 columns, and each column is 600/2 - 8 = 292
			// px wide.
			_numCols = Math.Max(this.Width / (MinColWidth + _colMargin.Horizontal), 1);

			_colWidth = this.Width / _numCols - _colMargin.Horizontal;

			// The label width starts as this share of the column. It is raised to at least
			// MinLabelWidth, then capped at the widest label and at what leaves MinValueWidth for
			// the value; the later clamps win. For a 292 px column the cap is 122.
			float ratioVal = (_widestVal ) / (_widestLabel + _widestVal);

			_labelWidth = (int) (ratioVal * _colWidth);
			_labelWidth = Math.Max(_labelWidth, MinLabelWidth);
			_labelWidth = (int) Math.Min(_labelWidth, _widestLabel - _textMargin.Horizontal);
			_labelWidth = Math.Min(_labelWidth, _colWidth - MinValueWidth - _textMargin.Horizontal);

			
			_valWidth = _colWidth - _labelWidth- _textMargin.Horizontal*2;

			_cols = new Padding[_numCols];
			for(int i = 0; i < _numCols; i++)
			{
				// The Padding arguments are left, top, right, bottom, so Bottom starts at the 8 px
				// top margin.
				_cols[i] = new Padding(
						(_colWidth + _colMargin.Horizontal) * i + _colMargin.Left, 
						_colMargin.Top, 
						(_colWidth + _colMargin.Horizontal) * i + _colMargin.Left + _labelWidth, 
						_colMargin.Top);
			}

			_allPropsHeight = 0;
			foreach (PropertyValueForDisplay pvfd in _values)
			{
			}
		}
		RectangleF drawLabel(Graphics g, string label, int col, bool fullLine)
		{

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Far;
			
			float width = _labelWidth;
			// Full-line labels span the column, left-aligned, and advance the cursor themselves.
			// Row labels are right-aligned and leave the advance to the value drawn beside them.
			if (fullLine)
			{
				width = _colWidth;
				format.Alignment = StringAlignment.Near;
			}

			PointF p = new PointF(_cols[col].Left, _cols[col].Bottom);
			
			RectangleF r = lineR(p,width);

			string shrunkLabel = shrinkToFit(g, label, width,":");
			
			using (SolidBrush brush = new SolidBrush(ColorTranslator.FromHtml("#666666")))
				g.DrawString(shrunkLabel, Font, brush, r,format);
			format.Dispose();

			if (fullLine)
			{
				_cols[col].Bottom = (int)r.Bottom;
			}

			return r;
		}

		RectangleF drawValue(Graphics g, string val, int col, bool fullLine)
		{
			float width = fullLine ? _colWidth : _valWidth;
			// Row values start at Right, the x just past the label column.
			int left = fullLine ? _cols[col].Left : _cols[col].Right;
		

			PointF p = new PointF(left, _cols[col].Bottom);
			
			RectangleF r = lineR(p, width);
			string shrunkVal = shrinkToFit(g, val, width,"");
			g.DrawString(shrunkVal, Font, Brushes.Black, r);
			_cols[col].Bottom = (int)r.Bottom;
			return r;
		}

		RectangleF drawMultiLineValue(Graphics g, string val, int col)
		{
			return drawMultiLineValue(g, val, col, Font);
		}
		RectangleF drawMultiLineValue(Graphics g, string val, int col,Font font)
		{
			float width = _colWidth;
			PointF p = new PointF(_cols[col].Left, _cols[col].Bottom);
			// The height comes from wrapping val to the column width, so a long title takes
			// several lines.
			RectangleF r =multiLineR(p, width, val,font);

			g.DrawString(val, font, Brushes.Black, r);

			_cols[col].Bottom = (int)r.Bottom;
			return r;
		}
		RectangleF propLabel(PointF p)
		{
			return lineR(p, _labelWidth);
		}
		RectangleF propValue(PointF p)
		{
			return lineR(p, _valWidth);
		}
		
		void addSpace(int col)
		{
			_cols[col].Bottom += _sectionSpace;
		}
		void setPropertyTops()
		{
			addSpace(0);
			for (int i = 1; i < _numCols; i++)
			{
				_cols[i].Bottom = _cols[0].Bottom;
			}
		}
		
		
		/// <summary>
		/// Each single-line row is _labelHeight plus 2 px high, and that is the amount drawValue
		/// adds to the cursor.
		/// </summary>
		RectangleF lineR(PointF p, float width)
		{
			
			return new RectangleF(p.X + _textMargin.Left, p.Y + _textMargin.Top, width - _textMargin.Horizontal, 
				_labelHeight + _textMargin.Bottom);

		}
		RectangleF multiLineR(PointF p, float width, string text)
		{
			return multiLineR(p, width, text, Font);
		}
		RectangleF multiLineR(PointF p, float width, string text, Font font)
		{

			width -= _textMargin.Horizontal;
			float h;
			using (Graphics g = this.CreateGraphics())
				h = g.MeasureString(text, font, (int)width).Height;
			return new RectangleF(p.X + _textMargin.Left, p.Y + _textMargin.Top, width, h + _textMargin.Bottom);
		}
		/// <summary>
		/// Drops one character at a time and inserts "..." until the text plus append fits. A
		/// too-wide "Description" with ":" may become "Descri...:". If every character is removed,
		/// the result is "..." plus append.
		/// </summary>
		string shrinkToFit(Graphics g,string s, float width,string append)
		{
			string s2 = s + append;
			
			float measured = g.MeasureString(s2, Font).Width;
			while(measured > width && s.Length > 0)
			{
				s = s.Substring(0, s.Length - 1);
				s2 = s + "..." + append;
				measured = g.MeasureString(s2, Font).Width;
			}
			return s2;
		}
		void loadValues()
		{
			if (_v != null && _ov != null)
			{
				_values.Clear();
				PropertyValuesForDisplay vals = _v.ObjectPropertyOperations.GetPropertiesForDisplay(_ov.ObjVer, false);

				string className = "";
				string author = "";
				string authorDate = "";
				string editor = "";
				string editorDate = "";

				Graphics g = CreateGraphics();

				foreach (PropertyValueForDisplay val in vals)
				{
					// Class, created and modified values feed the header strings; every other
					// value becomes a row.
					switch (val.PropertyDef)
					{
						case (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefClass:
							className = val.DisplayValue;
							break;
						case (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefCreated:
							authorDate = val.DisplayValue;
							break;
						case (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefCreatedBy:
							author = val.DisplayValue;
							break;

						case (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefLastModified:
							editorDate = val.DisplayValue;
							break;
						case (int)MFBuiltInPropertyDef.MFBuiltInPropertyDefLastModifiedBy:
							editor = val.DisplayValue;
							break;


						default:
							// The title is already drawn as the heading, so a value equal to it is
							// skipped.
							if (val.DisplayValue == _ov.Title)
								break;
							_values.Add(val);
							// Multi-line text is measured neither as a label nor as a value.
							// Multi-select lookups are measured item by item, split on ';'.
							if (val.DataType != MFDataType.MFDatatypeMultiLineText)
							{
								_widestLabel = Math.Max(_widestLabel, g.MeasureString(val.PropertyDefName + ":", Font).Width);
							}
							
							string[] displayValues = new string[] {};
							if( val.DataType == MFDataType.MFDatatypeMultiSelectLookup )
								displayValues = val.DisplayValue.Split(new char[]{';'} );
							else if( val.DataType != MFDataType.MFDatatypeMultiLineText )
								displayValues = new string[]{val.DisplayValue};

							foreach(string displayValue in displayValues)
								_widestVal = Math.Max(_widestVal, g.MeasureString(displayValue, Font).Width);

							break;

					}

				}
				g.Dispose();

				// For example: "Invoice    ID 42, version 3". The created and modified strings
				// read "date, user".
				_info = className + "    ID " + _ov.ObjVer.ID.ToString() +  ", version " + _ov.ObjVer.Version.ToString();
				_created = authorDate + ", " + author;
				_modified = editorDate + ", " + editor;

			}
			
			Refresh();
		}
	}
}
