/*
 * Draws a custom-painted WinForms button that can also act as a collapse toggle, show a progress
 * overlay, host a small edit button and host a check box. All drawing goes through OnPaint, which
 * runs in a fixed order. First the background and border, chosen by mouseState. Then the image,
 * then the collapse arrow when OpenOnClick is set, then the text, and finally the progress bar
 * when IsProgressive is set. Mouse handlers move mouseState between Out, In and Click and, on
 * press, flip Opened and match the visibility of the controls returned by OpeningControls.
 * Changing BackColor recomputes every derived colour, and the designer classes expose five
 * properties as smart-tag items.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using MelteRio.UI;

namespace MelteRio.Controls.FButton
{
	// кнопка для складывания элемента управления
	// OpenOnClick			- Открывает\Складывает?
	// CollapseDirection	- Открывает\Складывает расширяя вниз\вправо?
	// OpeningControls		- Функция определяющая элементы раскрытия
	// Opened				- Открыт\Сложен?
	
	// кнопка для создания прогрессивной кнопки
	// IsProgressive		- Делает кнопку бесполезной, добавляет прогресс бар	
	// ProgressBar			- Свойства прогресс бара
	
	// кнопка редактирования права от кнопки с доп функционалом
	// HasEditButton		- Добавляет кнопку "редактировать"
	
	// кнопка с флажком
	// HasCheckBox			- Добавляет флажок
	
	// граница кнопки
	// BorderStyle			- Рисует\Не рисует границу, также при Fixed3D добавляет тень
	// BorderColor			- Цвет границы
	
	// текст кнопки
	// TextAlign			- Выравнивание текста кнопки
	
	// Image кнопки
	// ImageAlign			- Выравнивание Image кнопки
	
	// Для доп цветов (наведение курсора, активности и т.п.) используйте BackColor, остальные цвета выбираются автоматом
	// Фон будет обрисовываться, только, когда есть Image
	
	[Designer(typeof(FButtonDesigner))]
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public sealed class FButton : Control
	{
		/// <summary>
		/// The hover, click, border and icon colours are only computed in the BackColorChanged
		/// handler. Until BackColor is first changed, those fields keep their initial values.
		/// </summary>
		public FButton()
		{
			// UserPaint with AllPaintingInWmPaint routes all drawing through OnPaintBackground and
			// OnPaint. OptimizedDoubleBuffer draws off-screen first, and ResizeRedraw repaints the
			// whole control after every resize.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			
			// The derived colours are all refreshed before Invalidate, so the repaint that follows
			// already uses the new values.
			this.BackColorChanged += (s, e) => 
			{
				SetNoEnabledColor(BackColor);
				SetIconColor();
				SetClickAndInColor();
				Invalidate();
			};
		}
		
		
		#region PRIVATE:
		
		// Внешний компонент
		private ProgressBarCircle progressBar;
		/// <summary>
		/// The progress bar is created on first access and bound to this control, so a button that
		/// never becomes progressive never builds one.
		/// </summary>
		private ProgressBarCircle ProgressBar
		{
			get => progressBar ?? (progressBar = new ProgressBarCircle(this));
		}
		
		// Функционал
		private bool isProgressive;
		
		// Дополнительные компоненты 
		private FButton editButton;
		
		/// <summary>
		/// checkBox exists only while HasCheckBox is true. While it exists it holds the checked
		/// state, and _checked is used only when it is absent.
		/// </summary>
		private CheckBox checkBox;
		private bool _checked;
		
		// Text
		private ContentAlignment textalign = ContentAlignment.MiddleCenter;
		
		// Image
		private Image image;
		private ContentAlignment imagealign = ContentAlignment.MiddleCenter;
		
		// Цвета
		private MouseStateEnum mouseState = MouseStateEnum.Out;
		/// <summary>
		/// These three colours are derived from BackColor by SetClickAndInColor and are used for
		/// the pressed fill, the hover fill and the hover border.
		/// </summary>
		private Color clickColor;
		private Color inColor;
		private Color lightBorderColor;
		private Color noEnabledColor = Color.White;
		/// <summary>
		/// Grey copy of the image, made when Image is set to a non-null value and drawn while the
		/// control is disabled.
		/// </summary>
		private Image imageNoEnabled;
		private Color iconColor = Color.Black;
		
		// Зм-и для складывания
		private bool openOnClick;
		private bool opened = true;
		private bool isButton = true;
		
		// Не трогать!
		private int WidthIcon
		{
			// Width reserved at the left for the check box and the collapse arrow, shifting text
			// and side-aligned images to the right. Worked values: both enabled gives 13+3+10 =
			// 26, only OpenOnClick gives 10, only the check box gives 13, and neither gives 0.
			get => (HasCheckBox ? 13 : 0) + (HasCheckBox && OpenOnClick ? 3 : 0) + (OpenOnClick ? 10 : 0);
		}
		
		// Изменения границы
		private bool hasEditButton;
		
		private bool hasCheckBox;
		
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		
		private Color borderColor = Color.Black;
		
		// Изменение текста и его месторасположения
		[Category("Appearance")]
		  public ContentAlignment TextAlign
		{
		    get { return textalign; }
		    set { textalign = value; Invalidate(); }
		}
		
		[Category("Appearance")]
		public override string Text
		{
			get {return base.Text;}
			set { base.Text = value; Invalidate();}
		}
		
		// Изменение image и его месторасположения
		[Category("Appearance")]
		public ContentAlignment ImageAlign
		{
		    get { return imagealign; }
		    set { imagealign = value; Invalidate(); }
		}
		
		[Category("Appearance")]
		public Image Image
		{
			get {return image;}
			set {
					image = value;
					// The grey copy is rebuilt only for a non-null image. With a null image
					// RedrawImage returns early, so the old copy is never drawn.
					if (image != null)
						imageNoEnabled = image.ToNoEnabled();
					
					Invalidate();
					} // Invalidate(); служит для вызова события onpaint
		}
		
		// Изменения цвета границы
		[Category("Appearance")]
		public Color BorderColor
		{
			get {return borderColor;}
			set {borderColor = value; Invalidate();}
		}
		
		// Функционал для открытия\складывания:
		[Category("FButton"), DefaultValue(false)]
		public bool OpenOnClick
		{
			get {return openOnClick;}
			set{openOnClick = value; Invalidate();} // Invalidate(); служит для вызова события onpaint
		}
		
		/// <summary>
		/// Down draws a corner or right-pointing arrow in the icon slot and a four-sided border.
		/// Left draws a centred chevron and a border rectangle shifted up by one pixel.
		/// </summary>
		public enum CollapseDirectionEnum {Down, Left}
		[Category("FButton"), DefaultValue(CollapseDirectionEnum.Down)]
		public CollapseDirectionEnum CollapseDirection
		{get;set;} = CollapseDirectionEnum.Down;
		
		[Category("FButton"), DefaultValue(true)]
		public bool Opened
		{
			get {return opened;}
			set{
				opened = value; Invalidate();
			}
		}

		[Category("FButton"), DefaultValue(true)]
		public bool IsButton // заключается в том что он должен реагировать на клик и показывать содержимое элементов управления,работа метода работы в OpeningControls
		{
			get {return isButton;}
			set {isButton = value; Invalidate();}
		}

		/// <summary>
		/// Called on every mouse press while the button reacts to clicks. The returned controls get
		/// their Visible set to Opened; a null delegate or a null result is ignored.
		/// </summary>
		[Browsable(false)]
		public Func<Control[]> OpeningControls { get; set; }
		
		[Browsable(false)]
		public bool IsProgressive
		{
			get {return isProgressive;}
			set
			{
				// The control disables itself, so the mouse handlers stop reacting and the
				// background uses the disabled colour. The progress bar is enabled at the same
				// time, and OnPaint draws it last, on top of everything else.
				isProgressive = value;
				
				Enabled = !isProgressive;
				ProgressBar.Enabled = isProgressive;
				Invalidate(); // Invalidate(); служит для вызова события onpaint
			}
		}
		
		// Красивая коробка для editButton
		[Category("FButton"), DefaultValue(false)]
		public bool HasEditButton
		{
			get {return hasEditButton;}
			set	{
				hasEditButton = value;
				if (hasEditButton)
				{
					 // The edit button is created only once and reused if HasEditButton is set
					 // true again. It is a nested 16x16 FButton placed 20 pixels in from the right
					 // and bottom edges, hidden until the mouse enters. Its Click is re-raised as
					 // EditClick, with the nested button as sender.
					 if (editButton == null)
					{
						editButton = new FButton()
						{
							Size = new Size(16, 16),
							Image = Properties.Resources.EditDarkIcon,
							BorderStyle = BorderStyle.None,
							Cursor = Cursors.Default,
							Visible = false,
							Location = new Point(Width - 20, Height - 20)
						};
						
						Controls.Add(editButton);
						editButton.BringToFront();
						editButton.Click += (s, e) => EditClick?.Invoke(s, e);
						
						new ToolTip().SetToolTip(editButton, "Редактировать список");
					}
				}
				else
				{
					// Turning the feature off disposes the nested button and clears the field.
					// EditButtonVisible and the mouse handlers then find no button.
					editButton?.Dispose();
					editButton = null;
				}
			}
		}

		[Category("FButton")]
		public bool EditButtonVisible
		{
			// Reads false and ignores writes while there is no edit button.
			get => (editButton!=null) && editButton.Visible;
			set {if (editButton != null) editButton.Visible = value;}
		}

		[Category("FButton"), DefaultValue(false)]
		public bool HasCheckBox
		{
			get {return hasCheckBox;}
			set{
				hasCheckBox = value;
				// The check box is placed at (2,3), inside the 13-pixel part of WidthIcon. Its
				// CheckedChanged is forwarded and also repaints, so the Checked underline follows
				// the box.
				if (hasCheckBox && checkBox == null)
				{
					checkBox = new CheckBox()
					{
						Size = new Size(16, 16),
						Cursor = Cursors.Default,
						Location = new Point(2, 3),
						Text = "",
					};
					
					Controls.Add(checkBox);
					checkBox.BringToFront();
					checkBox.CheckedChanged += (s, e) => {CheckedChanged?.Invoke(s, e); Invalidate();};
				}
				else if (!hasCheckBox && checkBox != null)
				{
					// The box's state is not copied into _checked, so Checked falls back to
					// whatever _checked last held.
					Controls.Remove(checkBox);
					checkBox.Dispose();
					checkBox = null;
				}
				Invalidate();
			}
		}

		[Category("FButton")]
		public bool Checked
        {
			get
            {
				if (checkBox != null)
                {
					return checkBox.Checked;
                }
				return _checked;
            }
			set
            {
				// With a check box present, the value goes through the box. Its CheckedChanged
				// handler then raises CheckedChanged and repaints. Without a box, only _checked is
				// stored and no event is raised.
				if (checkBox != null)
                {
					checkBox.Checked = value;
					return;
                }
				_checked = value;
				Invalidate();
            }
        }

		// Граница
		[Category("Appearance"), DefaultValue(BorderStyle.FixedSingle)]
		public BorderStyle BorderStyle
		{
			get {return borderStyle;}
			set {borderStyle = value; Invalidate();}
		}
		

		// События для editButton и CheckBox
		public event EventHandler EditClick;
		public event EventHandler CheckedChanged;
		
		// Перерисовка цветов
		private void SetIconColor()
		{			
			// A colour counts as light when any single channel is above 120. For example,
			// (200,30,30) gets a black icon, while (100,100,100) gets a white one.
			if (BackColor.R > 120 || BackColor.G > 120 || BackColor.B > 120)
				iconColor = Color.Black;
			else
				iconColor = Color.White;
		}
		
		/// <summary>
		/// Light backgrounds are darkened (click -40, hover -20, border -120) and dark ones are
		/// lightened (click +20, hover +10, border +20), each channel clamped to 0..255. For
		/// example, BackColor (200,130,90) gives click (160,90,50), hover (180,110,70) and border
		/// (80,10,0).
		/// </summary>
		private void SetClickAndInColor()
		{
			// Without "(byte)" returns int!
			if (BackColor.R > 120 || BackColor.G > 120 || BackColor.B > 120)
			{
				clickColor = Color.FromArgb(	(byte)Math.Max(BackColor.R - 40, 0),
												(byte)Math.Max(BackColor.G - 40, 0),
												(byte)Math.Max(BackColor.B - 40, 0));
			
				inColor     = Color.FromArgb(	(byte)Math.Max(BackColor.R - 20, 0),
												(byte)Math.Max(BackColor.G - 20, 0),
												(byte)Math.Max(BackColor.B - 20, 0));
			
				lightBorderColor = Color.FromArgb(	(byte)Math.Max(BackColor.R - 120, 0),
													(byte)Math.Max(BackColor.G - 120, 0),
													(byte)Math.Max(BackColor.B - 120, 0));
			}
			else
			{
				clickColor = Color.FromArgb(	(byte)Math.Min(BackColor.R + 20, 255),
												(byte)Math.Min(BackColor.G + 20, 255),
												(byte)Math.Min(BackColor.B + 20, 255));
			
				inColor     = Color.FromArgb(	(byte)Math.Min(BackColor.R + 10, 255),
												(byte)Math.Min(BackColor.G + 10, 255),
												(byte)Math.Min(BackColor.B + 10, 255));
			
				lightBorderColor = Color.FromArgb(	(byte)Math.Min(BackColor.R + 20, 255),
													(byte)Math.Min(BackColor.G + 20, 255),
													(byte)Math.Min(BackColor.B + 20, 255));
			}
		}
		
		private void SetNoEnabledColor(Color color)
		{
			// The channel weights sum to 1.2, so bright colours saturate at 255. For example,
			// (100,100,100) gives 30+40+50 = 120. Alpha is halved with truncation, so 255 becomes
			// 127 and the result is a half-transparent grey.
			byte intens = (byte)Math.Min(color.R*0.3+color.G*0.4+color.B*0.5, 255);
			noEnabledColor = Color.FromArgb((byte)(color.A*0.5), intens, intens, intens);
		}
		
		// Перерисовка
		enum MouseStateEnum{In, Out, Click}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Для более хорошего сглаживания контуров
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			// Drawing order matters because later layers cover earlier ones. The background must
			// come first, and the progress bar is drawn last so it overlays the image and text.
			RedrawBackground(e.Graphics);
			RedrawImage(e.Graphics);
			if (OpenOnClick)
				RedrawIcon(e.Graphics);
			RedrawText(e.Graphics);
			
			// Дополнительный функционал для прогрессивной кнопки
			if (IsProgressive)
				ProgressBar.Redraw(e.Graphics);
		}
		
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// The base background is painted only when there is an image or the control is
			// disabled. Otherwise RedrawBackground's opaque fill covers the whole client area
			// anyway.
			if (Image != null || !Enabled)
				base.OnPaintBackground(pevent);
		}
		
		private void RedrawBackground(Graphics graphics)
		{
			// Это спасает кнопку от "полос" по центру при градиентной заливке)
			GraphicsPath fullPath = new GraphicsPath();
			// The fill path reaches one pixel past every edge of the client area, so no edge row
			// or column is left unpainted.
			fullPath.AddRectangle(new Rectangle(ClientRectangle.X - 1, ClientRectangle.Y - 1, ClientRectangle.Width + 2, ClientRectangle.Height + 2));
			
			GraphicsPath back = new GraphicsPath();
			// With Left, the top edge lies at y=-1 and the bottom edge at y=Height, so only the
			// left and right border lines are visible. Fixed3D uses ClientRectangle, whose right
			// and bottom edges fall just outside the control. Other styles shrink the rectangle by
			// one pixel so all four edges are drawn.
			back.AddRectangle(CollapseDirection == CollapseDirectionEnum.Left ?
			                  new Rectangle(0, -1, Width - 1, Height + 1) :
			                  (BorderStyle == BorderStyle.Fixed3D ? ClientRectangle : new Rectangle(0, 0, Width-1, Height-1)));
			
			
			Brush backBrush;
			Pen pen;
			if (Enabled)
			{
				// Out, Click and In choose the fill colour, and the check box background is set to
				// match. Only hovering switches the border to lightBorderColor.
				if (mouseState == MouseStateEnum.Out)
				{
					backBrush = Draw.Brush(BackColor);
					graphics.FillPath(backBrush, fullPath);
				
					pen = Draw.Pen(BorderColor, 0);
					if (BorderStyle != BorderStyle.None)
						graphics.DrawPath(pen, back);
					
					if (checkBox != null)
						checkBox.BackColor = BackColor;
				}
				else if (mouseState == MouseStateEnum.Click)
				{
					backBrush = Draw.Brush(clickColor);
					graphics.FillPath(backBrush, fullPath);
				
					pen = Draw.Pen(BorderColor, 0);
					if (BorderStyle != BorderStyle.None)
						graphics.DrawPath(pen, back);
					
					if (checkBox != null)
						checkBox.BackColor = clickColor;
				}
				else if (mouseState == MouseStateEnum.In)
				{
					backBrush = Draw.Brush(inColor);
					graphics.FillPath(backBrush, fullPath);
				
					pen = Draw.Pen(lightBorderColor, 0);
					if (BorderStyle != BorderStyle.None)
						graphics.DrawPath(pen, back);
					
					if (checkBox != null)
						checkBox.BackColor = inColor;
				}
				
				// A checked button gets a 5-pixel-wide underline in BorderColor, centred two
				// pixels above the bottom edge.
				if (Checked)
				{
					Pen pen1 = Draw.Pen(BorderColor, 5);
					graphics.DrawLine(pen1, 0, Height-2, Width, Height-2);
				}
			}
			else
			{
				// Resetting to Out means a control that is re-enabled does not come back still
				// showing a hover or pressed state.
				mouseState = MouseStateEnum.Out;
				
				backBrush = Draw.Brush(noEnabledColor);
				graphics.FillPath(backBrush, fullPath);
				
				pen = Draw.Pen(BorderColor, 0);
				if (BorderStyle != BorderStyle.None)
					graphics.DrawPath(pen, back);
				
			}

			fullPath.Dispose();
			back.Dispose();
				
		}
		
		/// <summary>
		/// Text position depends on TextAlign, and the image is taken into account only when
		/// ImageAlign equals TextAlign. Every horizontal formula adds WidthIcon, and vertical
		/// values use integer division.
		/// </summary>
		private void RedrawText(Graphics graphics)
		{
			//Высчитаем текстово-размерные константы
			Size textSize = TextRenderer.MeasureText(Text, Font);
			
			Point textCoord = new Point(0, 0);
			
			Size imageSize = new Size(0, 0); // Присваивать объект не нужно, т.к. выражения выше закрывают функционал этой переменной.
			if (image != null)
				imageSize = image.Size;
			
			// Подсчет координаты (третий уровень ветвления):
			switch (TextAlign)
			{
				// Верх
				case(ContentAlignment.TopLeft):
					if (image == null)
						textCoord = new Point(WidthIcon + 4, 4);
					else if(ImageAlign == ContentAlignment.TopLeft)
						textCoord = new Point(WidthIcon + 4 + imageSize.Width + 4, (4 + (imageSize.Height/2 - textSize.Height/2)) -2);
					else
						textCoord = new Point(WidthIcon + 4, 4);
				break;
				case(ContentAlignment.TopCenter):
					if (image == null)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, 4);
					else if(ImageAlign == ContentAlignment.TopCenter)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, 4 + imageSize.Height);
					else
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, 4);
				break;
				case(ContentAlignment.TopRight):
					if (image == null)
						textCoord = new Point(Width + WidthIcon-textSize.Width - 4, 4);
					else if(ImageAlign == ContentAlignment.TopRight)
						textCoord = new Point(Width + WidthIcon - imageSize.Width - 4 - textSize.Width, 4 + (imageSize.Height/2 - textSize.Height/2));
					else
						textCoord = new Point(Width + WidthIcon-textSize.Width - 4, 4);
				break;
				
				// Середина
				case(ContentAlignment.MiddleLeft):
					if (image == null)
						textCoord = new Point(WidthIcon + 4, Height / 2 - textSize.Height / 2);
					else if(ImageAlign == ContentAlignment.MiddleLeft)
						textCoord = new Point(WidthIcon + 4 + imageSize.Width, Height/2-textSize.Height/2);
					else
						textCoord = new Point(WidthIcon + 4, Height / 2 - textSize.Height / 2);
				break;
				case(ContentAlignment.MiddleCenter):
					// Example with no image, Width 100, Height 30, WidthIcon 0 and text 40x15: x =
					// 50-20+2 = 32 and y = 15-7-1 = 7.
					if (image == null)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2 + 2, (Height / 2 - textSize.Height / 2) - 1);
					else if(ImageAlign == ContentAlignment.MiddleCenter)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, Height/ 2 - imageSize.Height/2 + imageSize.Height);
					else
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2+2, (Height / 2 - textSize.Height / 2) - 1);
				break;
				case(ContentAlignment.MiddleRight):
					if (image == null)
						textCoord = new Point(Width + WidthIcon-textSize.Width - 4, Height / 2 - textSize.Height / 2);
					else if(ImageAlign == ContentAlignment.MiddleRight)
						textCoord = new Point(Width + WidthIcon - imageSize.Width - 4 - textSize.Width, Height/2-textSize.Height/2);
					else
						textCoord = new Point(Width + WidthIcon-textSize.Width - 4, Height / 2 - textSize.Height / 2);
				break;
				
				// Низ
				case(ContentAlignment.BottomLeft):
					if (image == null)
						textCoord = new Point(WidthIcon + 4, Height - textSize.Height - 4);
					else if(ImageAlign == ContentAlignment.BottomLeft)
						textCoord = new Point(WidthIcon + 4 + imageSize.Width, (Height - 4 - Image.Height) + (imageSize.Height/2 - textSize.Height/2));
					else
						textCoord = new Point(WidthIcon + 4, Height - textSize.Height - 4);
				break;
				case(ContentAlignment.BottomCenter):
					if (image == null)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, Height - textSize.Height - 4);
					else if(ImageAlign == ContentAlignment.BottomCenter)
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, (Height - 4 - Image.Height) - textSize.Height);
					else
						textCoord = new Point(Width/2+WidthIcon-textSize.Width/2, Height - textSize.Height - 4);
				break;
				case(ContentAlignment.BottomRight):
					if (image == null)
						textCoord = new Point(Width + WidthIcon - textSize.Width - 4, Height - textSize.Height - 4);
					else if(ImageAlign == ContentAlignment.BottomRight)
						textCoord = new Point(Width + WidthIcon - imageSize.Width - 4 - textSize.Width, (Height - 4 - Image.Height) + (imageSize.Height/2 - textSize.Height/2));
					else
						textCoord = new Point(Width + WidthIcon - textSize.Width - 4, Height - textSize.Height - 4);
				break;
				default:break;
			}
			
			// A disabled control draws its text in fixed gray instead of ForeColor.
			Brush brush = Draw.Brush(Enabled ?
			                         ForeColor :
			                         Color.Gray);
			graphics.DrawString(Text, Font, brush, textCoord);
		}
		
		private void RedrawImage(Graphics graphics)
		{
			if (image == null)
				return;
			
			// Подсчет координаты (третий уровень ветвления):
			Point imageCoord = new Point(0, 0);
			// Left and right placements include WidthIcon, while the centred placements ignore it.
			// The image always keeps its own size.
			switch (ImageAlign)
			{
				case(ContentAlignment.TopLeft):
					imageCoord = new Point(WidthIcon + 4, 4);
				break;
				case(ContentAlignment.TopCenter):
					imageCoord = new Point(Width/2-image.Width/2, 4);
				break;
				case(ContentAlignment.TopRight):
					imageCoord = new Point(Width + WidthIcon-image.Width - 4, 4);
				break;
				
				case(ContentAlignment.MiddleLeft):
					imageCoord = new Point(WidthIcon + 4, Height/ 2 - image.Height/2);
				break;
				case(ContentAlignment.MiddleCenter):
					imageCoord = new Point(Width/2-image.Width/2, Height/ 2 - image.Height/2);
				break;
				case(ContentAlignment.MiddleRight):
					imageCoord = new Point(Width + WidthIcon - image.Width - 4, Height/ 2 - image.Height/2);
				break;
				
				case(ContentAlignment.BottomLeft):
					imageCoord = new Point(WidthIcon + 4, Height - image.Height - 4);
				break;
				case(ContentAlignment.BottomCenter):
					imageCoord = new Point(Width/2-image.Width/2, Height - image.Height - 4);
				break;
				case(ContentAlignment.BottomRight):
					imageCoord = new Point(Width + WidthIcon- image.Width - 4, Height - image.Height - 4);
				break;
				default:break;
			}
			
			//Отрисовка image
			graphics.DrawImage(
				Enabled ? image : imageNoEnabled,
				new Rectangle(imageCoord, image.Size));
		}
		
		/// <summary>
		/// Draws one of four arrows, chosen by Opened and CollapseDirection. Each is built as a
		/// closed three-point path and disposed at the end.
		/// </summary>
		private void RedrawIcon(Graphics graphics)
		{
			GraphicsPath point = new GraphicsPath();
			if (Opened && CollapseDirection == CollapseDirectionEnum.Down)
			{
				// The opened Down arrow is a right-angled corner at the right of the icon slot.
				// For example, with WidthIcon 10 the points are (4,H-8), (11,H-8) and (11,H-15);
				// with a check box, WidthIcon 26 moves it to x 20..27.
				Point[] points =
				{
					new Point(WidthIcon-10+4, Height-8),
					new Point(WidthIcon-10+11, Height-8),
					new Point(WidthIcon-10+11, Height-15),

				};
				
				point.AddLines(points);
				point.CloseFigure();

				
				Brush point1Brush = Draw.Brush(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.FillPath(point1Brush, point);
				                  
				Pen point1Pen = Draw.Pen(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.DrawPath(point1Pen, point);
			}
			else if (!Opened && CollapseDirection == CollapseDirectionEnum.Down)
			{
				// The closed Down arrow points right at fixed x 4..11, whatever the WidthIcon
				// value. It is filled only while hovered; otherwise just its outline is drawn,
				// with a lower alpha.
				Point[] points =
				{
					new Point(0+4, Height-8),
					new Point(0+11, Height-13),
					new Point(0+4, Height-18),
				};
				point.AddLines(points);
				point.CloseFigure();
				
				if (mouseState == MouseStateEnum.In)
				{
					Brush point1Brush = Draw.Brush(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				    graphics.FillPath(point1Brush, point);
				}

				Pen point1Pen = Draw.Pen(Color.FromArgb(160, Enabled ? iconColor : Color.Gray));
				graphics.DrawPath(point1Pen, point);
			}
			else if(Opened && CollapseDirection == CollapseDirectionEnum.Left)
			{
				// Left-direction chevrons are centred in the control and point left when opened
				// and right when closed.
				Point middle = new Point(Width / 2, Height / 2);
				Point[] points =
				{
					new Point(middle.X + 2, middle.Y - 4),
					new Point(middle.X - 2, middle.Y),
					new Point(middle.X + 2, middle.Y + 4)
				};

				point.AddLines(points);
				point.CloseFigure();


				Brush point1Brush = Draw.Brush(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.FillPath(point1Brush, point);

				Pen point1Pen = Draw.Pen(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.DrawPath(point1Pen, point);
			}
            else if (!Opened && CollapseDirection == CollapseDirectionEnum.Left)
            {
				Point middle = new Point(Width / 2, Height / 2);
				Point[] points =
				{
					new Point(middle.X - 2, middle.Y - 4),
					new Point(middle.X + 2, middle.Y),
					new Point(middle.X - 2, middle.Y +4)
				};
				point.AddLines(points);
				point.CloseFigure();


				Brush point1Brush = Draw.Brush(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.FillPath(point1Brush, point);

				Pen point1Pen = Draw.Pen(Color.FromArgb(200, Enabled ? iconColor : Color.Gray));
				graphics.DrawPath(point1Pen, point);
			}
			point.Dispose();
		}
		#endregion
		
		#region Изменение состояний кнопки
		
		// При наведении курсором:
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Hover handling runs only when the control is a button and enabled. The edit button
			// is shown with the hover colour and raised above the check box and other children.
			if (IsButton && Enabled)
			{
				mouseState = MouseStateEnum.In;
				if (HasEditButton)
				{
					editButton.Visible = true;
					editButton.BackColor = inColor;
					editButton.BringToFront();
				}
				Invalidate();
			}
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (IsButton && Enabled)
			{
				mouseState = MouseStateEnum.Out;
				// Moving onto the nested edit button also fires MouseLeave here. The
				// screen-rectangle test keeps the edit button visible while the cursor is still
				// inside this control's area.
				if (HasEditButton && !RectangleToScreen(ClientRectangle).Contains(MousePosition))
				{
					editButton.Visible = false;
				}
				Invalidate();

			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Focus is taken on every press, even when the control does not react as a button.
			Select();
			if (IsButton && Enabled)
			{
				mouseState = MouseStateEnum.Click;
				
				// Раскрываем\складываем:
				if (OpenOnClick)
					Opened = !Opened;

					// OpeningControls is invoked on every press, even without OpenOnClick, and its
					// controls are made to match the current Opened. Visibility is changed only
					// when at least one control differs, inside a scope opened on the parent and
					// closed by disposal.
					var controls = OpeningControls?.Invoke();
					if (controls != null && controls.Any(c => c.Visible != Opened))
					{

					using (var scope = new UpdateControlService(this.Parent))
					{
						foreach (var c in controls)
							c.Visible = Opened;
					}
				}


				Invalidate();
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (IsButton && Enabled)
			{
				// Releasing returns to the hover state because the cursor is still over the
				// button.
				mouseState = MouseStateEnum.In;
				Invalidate();
			}
		}
		
		// Не трогать
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			
			// Keeps the edit button 20 pixels in from the bottom-right corner after each resize.
			if (HasEditButton)
				editButton.Location = new Point(Width-20, Height-20);
		}
		#endregion
	}
	
	#region Дизайнер и кастомизация:
	/// <summary>
	/// Smart-tag list for FButton in the designer. Getters read the control directly, while setters
	/// go through PropertyDescriptor so the designer is notified of the change, and then refresh
	/// the smart-tag panel.
	/// </summary>
	class FButtonActionList: DesignerActionList
	{
		private FButton control;
		private DesignerActionUIService designerActionUIService = null;
		
		public FButtonActionList(IComponent component):base(component)
		{
			control=component as FButton;
			designerActionUIService = GetService(typeof(DesignerActionUIService))as DesignerActionUIService;
		}
		
		public Color BackColor
		{
			get
			{
				return control.BackColor;
			}
			set
			{
				GetPropertyByName("BackColor").SetValue(control, value);
				designerActionUIService.Refresh(control);
			}
		}
		
		public bool IsButton
		{
			get
			{
				return control.IsButton;
			}
			set
			{
				GetPropertyByName("IsButton").SetValue(control, value);
				designerActionUIService.Refresh(control);
			}
		}
		
		public bool OpenOnClick
		{
			get
			{
				return control.OpenOnClick;
			}
			set
			{
				GetPropertyByName("OpenOnClick").SetValue(control, value);
				designerActionUIService.Refresh(control);
			}
		}
		
		public BorderStyle BorderStyle
		{
			get
			{
				return control.BorderStyle;
			}
			set
			{
				GetPropertyByName("BorderStyle").SetValue(control, value);
				designerActionUIService.Refresh(control);
			}
		}
		
		public DockStyle Dock
		{
			get
			{
				return control.Dock;
			}
			set
			{
				GetPropertyByName("Dock").SetValue(control, value);
				designerActionUIService.Refresh(control);
			}
		}
		
		
		/// <summary>
		/// Throws ArgumentException when the control has no property with that name.
		/// </summary>
		private PropertyDescriptor GetPropertyByName(string propName)
		{
			PropertyDescriptor prop = TypeDescriptor.GetProperties(control)[propName]; //取控件的属性集合
		    if (null != prop) { 
		       return prop;
		    } else {
		       throw new ArgumentException("Property is not found", propName);
		    }		
		}
		
		/// <summary>
		/// One header and five property items, in this order. Each item name must match a property
		/// of this class.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection acl = new DesignerActionItemCollection();
			acl.Add(new DesignerActionHeaderItem("Properties", "Properties")); 
			acl.Add(new DesignerActionPropertyItem("BackColor", "BackColor", "Properties")); 
			acl.Add(new DesignerActionPropertyItem("IsButton", "IsButton", "Properties")); 
			acl.Add(new DesignerActionPropertyItem("OpenOnClick", "OpenOnClick", "Properties")); 
			acl.Add(new DesignerActionPropertyItem("BorderStyle", "BorderStyle", "Properties")); 
			acl.Add(new DesignerActionPropertyItem("Dock", "Dock", "Properties")); 
			
			return acl;
		}
    } 

    // Шоб работали те функции наверху в блоке класса кнопки "ActionList"
	class FButtonDesigner: ControlDesigner
	{
		/// <summary>
		/// Built on first request and then reused, so the designer always sees the same list
		/// instance.
		/// </summary>
		private DesignerActionListCollection actionLists;
		
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (this.actionLists == null) 
				{
					this.actionLists = new DesignerActionListCollection();
					this.actionLists.Add(new FButtonActionList(this.Component));
				}
				return this.actionLists;
			}
		}
	}
	#endregion
}
