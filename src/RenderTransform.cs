/// <summary>
/// How one draw call is changed: a tint whose alpha fades the image, a rotation in degrees and a
/// scale across and down about the image's middle. A new transform changes nothing.
/// </summary>
public class RenderTransform
{
	public PhantomColor color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
	public float rotate = 0.0f;
	public float xScale = 1.0f;
	public float yScale = 1.0f;
}
