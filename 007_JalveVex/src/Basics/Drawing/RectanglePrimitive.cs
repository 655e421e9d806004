/*
 * Shape classes that each turn a bounding rectangle into a GraphicsPath outline by overriding
 * CreatePath: a rectangle, an ellipse, a rounded rectangle, a triangle, a block arrow and a
 * five-point pointed outline. The corner fraction and the directions are fields exposed as
 * properties marked with Stored and DefaultValue attributes. CreatePath reads them on every call,
 * so a change shows in the next path built. Each call returns a new GraphicsPath, which the caller
 * owns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace JalveVex.Basics.Drawing
{

/// <summary>
/// Summary description for RectangleShape.
/// </summary>
public class RectangleShape: ShapeBase
{
	public override GraphicsPath CreatePath(RectangleF rect)
	{
		
		GraphicsPath path=new GraphicsPath();
		path.AddRectangle(rect);
		return path;
	}

	public RectangleShape()
	{
	}
}

public class EllipseShape: ShapeBase
{
	/// <summary>
	/// The ellipse is inscribed in rect and touches the midpoint of each side.
	/// </summary>
	public override GraphicsPath CreatePath(RectangleF rect)
	{
		
		GraphicsPath path=new GraphicsPath();
		path.AddEllipse(rect);
		return path;
	}
	public EllipseShape()
	{
	}
}

public class RoundRectangleShape: ShapeBase
{
	/// <summary>
	/// This is the fraction of the shorter side used as the corner radius. The default is 0.2.
	/// </summary>
	private float round=0.2f;

	[Stored(StoredModes.Value)]
	[DefaultValue(0.2f)]
	public float Round
	{
		get{return round;}
		set{round=value;}
	}

	public override GraphicsPath CreatePath(RectangleF rect)
	{
		GraphicsPath path=new GraphicsPath();
		// r is the corner radius. For a 100x40 rect with round 0.2, r = 40*0.2 = 8, so each corner
		// arc fills a 16x16 square. The arcs on the shorter side stay apart only while round is at
		// most 0.5.
		float r=(float)Math.Min(rect.Height,rect.Width);
		r*=round;
		// The outline runs clockwise from the top-left. Each straight edge stops r short of a
		// corner, and the arc that follows starts at the angle where that edge ends. GraphicsPath
		// joins consecutive segments in one figure, and the last arc ends where the first line
		// begins.
		path.StartFigure();
		path.AddLine(rect.Left+r,rect.Top,rect.Right-r,rect.Top);
		path.AddArc(rect.Right-2*r,rect.Top,2*r,2*r,-90,90);
		path.AddLine(rect.Right,rect.Top+r,rect.Right,rect.Bottom-r);
		path.AddArc(rect.Right-2*r,rect.Bottom-2*r,2*r,2*r,0,90);
		path.AddLine(rect.Right-r,rect.Bottom,rect.Left+r,rect.Bottom);
		path.AddArc(rect.Left,rect.Bottom-2*r,2*r,2*r,90,90);
		path.AddLine(rect.Left,rect.Bottom-r,rect.Left,rect.Top+r); 
		path.AddArc(rect.Left,rect.Top,2*r,2*r,180,90);
		return path;
	}
	
	public RoundRectangleShape()
	{
	}
}

public class TriangleShape: ShapeBase
{
	/// <summary>
	/// This is the side the apex points toward. It defaults to Up.
	/// </summary>
	private ShapeDirection direction=ShapeDirection.Up;

	[Stored(StoredModes.Value)]
	[DefaultValue(ShapeDirection.Up)]
	public ShapeDirection Direction
	{
		get{return direction;}
		set{direction=value;}
	}


	public override GraphicsPath CreatePath(RectangleF rect)
	{
		GraphicsPath path=new GraphicsPath();
		// Each case lists the two base corners on the side opposite the direction, then the apex
		// at the middle of the named side. CloseFigure adds the third edge. For Up with rect
		// (0,0,10,20) the points are (0,20), (10,20) and apex (5,0). A direction matching no case
		// yields an empty path.
		switch(Direction)
		{
			case ShapeDirection.Right:
				path.StartFigure();
				path.AddLines(new PointF[]  
				{
					new PointF(rect.X,rect.Y),
					new PointF(rect.X,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height/2.0f),
				});
				path.CloseFigure();
				break;
			case ShapeDirection.Left:
				path.StartFigure();
				path.AddLines(new PointF[]  
				{
					new PointF(rect.X+rect.Width,rect.Y),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height),
					new PointF(rect.X,rect.Y+rect.Height/2.0f),
				});
				path.CloseFigure();
				break;
			case ShapeDirection.Down:
				path.StartFigure();
				path.AddLines(new PointF[]  
				{
					new PointF(rect.X,rect.Y),
					new PointF(rect.X+rect.Width,rect.Y),
					new PointF(rect.X+rect.Width/2.0f,rect.Y+rect.Height),
				});
				path.CloseFigure();
				break;
			case ShapeDirection.Up:
				path.StartFigure();
				path.AddLines(new PointF[]  
				{
					new PointF(rect.X,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width/2.0f,rect.Y),
				});
				path.CloseFigure();
				break;
		}
		return path;
	}
}


public class ArrowShape: ShapeBase
{
	private ShapeDirection direction=ShapeDirection.Up;

	[Stored(StoredModes.Value)]
	[DefaultValue(ShapeDirection.Up)]
	public ShapeDirection Direction
	{
		get{return direction;}
		set{direction=value;}
	}

	/// <summary>
	/// Builds seven points: a shaft inset by r (30% of the side across the arrow) from each edge,
	/// and a head of length d (half the shorter side). For Right with rect (0,0,100,40), r = 12 and
	/// d = 20. The shaft spans y = 12..28 up to x = 80, and the head runs (80,40) → tip (100,20) →
	/// (80,0).
	/// </summary>
	private PointF[] GetPoints(RectangleF rect)
	{
		float r,d;

		switch(Direction)
		{
			case ShapeDirection.Right:
				r=rect.Height*0.3f;
				d=(float)Math.Min(rect.Height/2.0f,rect.Width/2.0f);
				return new PointF[]
				{
					new PointF(rect.X,rect.Y+r),
					new PointF(rect.X,rect.Y+rect.Height-r),
					new PointF(rect.X+rect.Width-d,rect.Y+rect.Height-r),
					new PointF(rect.X+rect.Width-d,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height/2.0f),
					new PointF(rect.X+rect.Width-d,rect.Y),
					new PointF(rect.X+rect.Width-d,rect.Y+r),
				};
			case ShapeDirection.Left:
				r=rect.Height*0.3f;
				d=(float) Math.Min(rect.Height/2.0f,rect.Width/2.0f);
				return new PointF[]
				{
					new PointF(rect.X+rect.Width,rect.Y+r),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height-r),
					new PointF(rect.X+d,rect.Y+rect.Height-r),
					new PointF(rect.X+d,rect.Y+rect.Height),
					new PointF(rect.X,rect.Y+rect.Height/2.0f),
					new PointF(rect.X+d,rect.Y),
					new PointF(rect.X+d,rect.Y+r),
				};
			case ShapeDirection.Down:
				r=rect.Width*0.3f;
				d=(float)Math.Min(rect.Height/2.0f,rect.Width/2.0f);
				return new PointF[]
				{
					new PointF(rect.X+r,rect.Y),
					new PointF(rect.X+rect.Width-r,rect.Y),
					new PointF(rect.X+rect.Width-r,rect.Y+rect.Height-d),
					new PointF(rect.X+rect.Width,rect.Y+rect.Height-d),
					new PointF(rect.X+rect.Width/2.0f,rect.Y+rect.Height),
					new PointF(rect.X,rect.Y+rect.Height-d),
					new PointF(rect.X+r,rect.Y+rect.Height-d),
				};
			case ShapeDirection.Up:
				r=rect.Width*0.3f;
				d=(float)Math.Min(rect.Height/2.0f,rect.Width/2.0f);
				return new PointF[]
				{
					new PointF(rect.X+r,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width-r,rect.Y+rect.Height),
					new PointF(rect.X+rect.Width-r,rect.Y+d),
					new PointF(rect.X+rect.Width,rect.Y+d),
					new PointF(rect.X+rect.Width/2.0f,rect.Y),
					new PointF(rect.X,rect.Y+d),
					new PointF(rect.X+r,rect.Y+d),
				};
		}
		// This line is reached only when Direction holds none of the four handled values.
		return null;
	}

	public override GraphicsPath CreatePath(RectangleF rect)
	{
		GraphicsPath path=new GraphicsPath();
		path.StartFigure();
		path.AddLines(GetPoints(rect));
		path.CloseFigure();
		return path;
	}
}
public class RectTriangleShape: ShapeBase
{
	private ShapeDirection direction=ShapeDirection.Up;

	[Stored(StoredModes.Value)]
	[DefaultValue(ShapeDirection.Up)]
	public ShapeDirection Direction
	{
		get{return direction;}
		set{direction=value;}
	}

	
	/// <summary>
	/// Builds a rectangle body whose far side is replaced by a point at that side's middle, with
	/// delta (half the shorter side) as the depth of the point. For Up with rect (0,0,40,100),
	/// delta = 20 and the points are (0,100), (40,100), (40,20), (20,0) and (0,20).
	/// </summary>
	private PointF[] GetPoints(RectangleF rect)
	{
		float delta;
		RectangleF r=rect;
		switch(Direction)
		{
			case ShapeDirection.Right:
				delta=(float)Math.Min(r.Height/2.0f,r.Width/2.0f);
				return new PointF[]
				{
					new PointF(r.X,r.Y),
					new PointF(r.X,r.Y+r.Height),
					new PointF(r.X+r.Width-delta,r.Y+r.Height),
					new PointF(r.X+r.Width,r.Y+r.Height/2.0f),
					new PointF(r.X+r.Width-delta,r.Y),
				};
			case ShapeDirection.Left:
				delta=(float)Math.Min(r.Height/2.0f,r.Width/2.0f);
				return new PointF[]
				{
					new PointF(r.X+r.Width,r.Y),
					new PointF(r.X+r.Width,r.Y+r.Height),
					new PointF(r.X+delta,r.Y+r.Height),
					new PointF(r.X,r.Y+r.Height/2.0f),
					new PointF(r.X+delta,r.Y),
				};
			case ShapeDirection.Down:
				delta=(float)Math.Min(r.Height/2.0f,r.Width/2.0f);
				return new PointF[]
				{
					new PointF(r.X,r.Y),
					new PointF(r.X+r.Width,r.Y),
					new PointF(r.X+r.Width,r.Y+r.Height-delta),
					new PointF(r.X+r.Width/2.0f,r.Y+r.Height),
					new PointF(r.X,r.Y+r.Height-delta),
				};
			case ShapeDirection.Up:
				delta=(float)Math.Min(r.Height/2.0f,r.Width/2.0f);
				return new PointF[]
				{
					new PointF(r.X,r.Y+r.Height),
					new PointF(r.X+r.Width,r.Y+r.Height),
					new PointF(r.X+r.Width,r.Y+delta),
					new PointF(r.X+r.Width/2.0f,r.Y),
					new PointF(r.X,r.Y+delta),
				};
		}
		// This line is reached only when Direction holds none of the four handled values.
		return null;
	}

	public override GraphicsPath CreatePath(RectangleF rect)
	{
		GraphicsPath path=new GraphicsPath();
		path.StartFigure();
		path.AddLines(GetPoints(rect));
		path.CloseFigure();
		return path;
	}
	
}
}
