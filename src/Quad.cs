/// <summary>
/// Holds four corners, each copied into a new PhantomPoint so later changes to the arguments leave
/// the quad unchanged.
/// </summary>
public class Quad{
	public PhantomPoint[] points;
	
	public Quad( PhantomPoint p1, PhantomPoint p2, PhantomPoint p3, PhantomPoint p4 ) {
		points = new PhantomPoint[4];
		
		points[0] = new PhantomPoint(p1.x, p1.y);
		points[1] = new PhantomPoint(p2.x, p2.y);
		points[2] = new PhantomPoint(p3.x, p3.y);
		points[3] = new PhantomPoint(p4.x, p4.y);
	}
};
