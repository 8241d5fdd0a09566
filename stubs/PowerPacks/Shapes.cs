// Stand-in for Microsoft.VisualBasic.PowerPacks, which is not on these machines: the shape
// container and the oval FormMain uses as its connection LED. The container paints its shapes
// on its parent, in the parent's coordinates offset by its own location, so the parent keeps
// its own mouse events.
namespace Microsoft.VisualBasic.PowerPacks
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ShapeContainer : Control
    {
        private Control paintedParent;

        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
        }

        public ShapeCollection Shapes { get; private set; }

        internal void InvalidateShapes()
        {
            paintedParent?.Invalidate();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (paintedParent != null)
            {
                paintedParent.Paint -= PaintShapes;
            }
            paintedParent = Parent;
            if (paintedParent != null)
            {
                paintedParent.Paint += PaintShapes;
            }
        }

        private void PaintShapes(object sender, PaintEventArgs e)
        {
            foreach (Shape shape in Shapes)
            {
                if (shape.Visible)
                {
                    shape.Draw(e.Graphics, new Rectangle(Left + shape.Left, Top + shape.Top, shape.Width, shape.Height));
                }
            }
        }
    }

    public class ShapeCollection : Collection<Shape>
    {
        private readonly ShapeContainer container;

        internal ShapeCollection(ShapeContainer container)
        {
            this.container = container;
        }

        public void AddRange(Shape[] shapes)
        {
            foreach (Shape shape in shapes)
            {
                Add(shape);
            }
        }

        protected override void InsertItem(int index, Shape item)
        {
            item.Parent = container;
            base.InsertItem(index, item);
            container.InvalidateShapes();
        }
    }

    public abstract class Shape
    {
        private Rectangle bounds;
        private bool visible = true;
        private Color backColor = SystemColors.Control;

        public string Name { get; set; }

        public ShapeContainer Parent { get; internal set; }

        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; Changed(); }
        }

        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; Changed(); }
        }

        /// <summary>
        /// Left, Width and Height have no setter here, unlike the PowerPacks shape, where each can
        /// be set. Only Location, Size and Top can move or resize a shape.
        /// </summary>
        public int Left
        {
            get { return bounds.X; }
        }

        public int Top
        {
            get { return bounds.Y; }
            set { bounds.Y = value; Changed(); }
        }

        public int Width
        {
            get { return bounds.Width; }
        }

        public int Height
        {
            get { return bounds.Height; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Changed(); }
        }

        internal abstract void Draw(Graphics graphics, Rectangle area);

        private void Changed()
        {
            Parent?.InvalidateShapes();
        }
    }

    public class OvalShape : Shape
    {
        internal override void Draw(Graphics graphics, Rectangle area)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                graphics.FillEllipse(brush, area);
            }
            graphics.DrawEllipse(Pens.Gray, area);
        }
    }
}
