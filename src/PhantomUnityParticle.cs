/*
 * A Unity component that animates one particle on a quad mesh it builds in Start, driven by public
 * fields set from outside, with an emitter as the receiver of its finish notice. Each update
 * recomputes the state from the age since createTime rather than stepping it. A 0..1 interp drives
 * position, scale, rotation, fade and colour, which can be reshaped by 128-sample gradient tables,
 * a gravity pull and a sine wobble. The results go into the mesh colours, the UVs (tilemap
 * animation and clip-rect trimming) and then the transform in world space. Update() uses
 * DrawUtils' next depth unless layered rendering is on, in which case the owner must call
 * Update(int) itself.
 */
using System.Linq;
using UnityEngine;

public class PhantomUnityParticle : MonoBehaviour
{
    public PhantomUnityParticle()
    {

    }

    /// <summary>
    /// Builds a unit quad centred on the origin (corners at ±0.5), so the transform's scale sets
    /// its size directly. Vertex order is lower-left, upper-left, upper-right, lower-right, and the
    /// UV and clip code later reads corners by that order.
    /// </summary>
    public void Start()
    {
        Vector3[] newVertices = new Vector3[] { new Vector3(-0.5f, -0.5f, 0),
                                            new Vector3(-0.5f, 0.5f, 0),
                                            new Vector3(0.5f, 0.5f, 0),
                                            new Vector3(0.5f, -0.5f, 0)};
        Color[] newColors = new Color[] { new Color(1, 1, 1, 1),
                                      new Color(1, 1, 1, 1),
                                      new Color(1, 1, 1, 1),
                                      new Color(1, 1, 1, 1)
        };


        /*UV mapping is from lower left corner, so 0,0 is the bottom left corner. 1,1 is the upper right corner of the image.*/


        Vector2[] newUV = new Vector2[] { new Vector2(0, 0),
                                       new Vector2(0, 1),
                                       new Vector2(1, 1),
                                       new Vector2(1, 0)};

        int[] newTriangles = new int[]{0,1,2,
										 0,2,3};


        // Each particle gets its own mesh. OnDestroy destroys it when an emitter is set.
        particleMesh = new Mesh();
        particleMesh.vertices = newVertices;
        particleMesh.colors = newColors;
        particleMesh.triangles = newTriangles;
       particleMesh.uv = newUV;

        particleMesh.RecalculateNormals();

        this.GetComponent<MeshFilter>().mesh = particleMesh;


        // Update(int) does nothing until this is set, so a particle is never placed before its
        // mesh exists.
        this.bIsStarted = true;
    }

    /// <summary>
    /// When true, Update() does nothing and the owner must call Update(int) with its own z depth
    /// each frame.
    /// </summary>
    public void SetLayeredRendering(bool bLayered)
    {
        this.m_bUseLayeredRendering = bLayered;
    }

    public void Update()
    {
        if (!this.m_bUseLayeredRendering)
        {
            Update(DrawUtils.GetNextZPos());
        }
    }

    public void Update(int iZDepth)
    {
        if (!this.bIsStarted)
        {
            return;
        }

        float angle = 0.0f;


        // Times are in ms. Once the age exceeds lifetime the particle is only flagged expired: no
        // state is recomputed, but the code after this block still draws the state from the last
        // live update.
        float currentTime = PhantomUtil.PhantomGetTimeMS();
        if (currentTime - this.createTime > this.lifetime)
        {
            bExpired = true;


        }
        else
        {
            // Calculate the Interp//
            float timeDifference = currentTime - this.createTime;
            float interp = timeDifference / this.lifetime;



            // Clamping keeps (int)(interp * 127) inside the 128-entry gradient tables. It also
            // covers a createTime in the future.
            if (interp > 1.0f)
            {
                interp = 1.0f;
            }
            if (interp < 0.0f)
            {
                interp = 0.0f;
            }

            // Reversal mirrors every interp-driven property and the movement time, so the particle
            // plays from its end state to its start state.
            if (bReverse)
            {
                interp = 1.0f - interp;
            }

            // The possibly reversed age in seconds, used by the kinematic formulas. Example:
            // lifetime 2000 ms and age 500 ms give interp 0.25 and movementTime 0.5.
            float movementTime = interp * this.lifetime / 1000.0f;
            // ------------------------//                                                     
            if (this.bWavy || this.bMatchRotationToDirection)
            {
                // The current velocity v + a·t, with both accelerations included, gives the
                // heading. The wobble direction and rotate-to-direction use it.
                float currentXVelocity = this.xVel + this.xAcceleration * movementTime + this.localXAccel * movementTime;
                float currentYVelocity = this.yVel + this.yAcceleration * movementTime + this.localYAccel * movementTime;

                angle = Mathf.Atan2(currentYVelocity, currentXVelocity);
            }


            if (this.bUsePositionGradient)
            {
                // The gradient value replaces movementTime only in the velocity term. The
                // acceleration terms still use real elapsed time.
                float customInterp = this.positionGradient[(int)(interp*127), this.positionIndex];

                this.position.x = this.initialPosition.x + this.xVel * customInterp
                                                        + 0.5f * this.xAcceleration * movementTime * movementTime
                                                        + 0.5f * this.localXAccel * movementTime * movementTime;

                this.position.y = this.initialPosition.y + this.yVel * customInterp
                                                    + 0.5f * this.yAcceleration * movementTime * movementTime
                                                    + 0.5f * this.localYAccel * movementTime * movementTime;
            }
            else
            {
                // Constant-acceleration motion p0 + v·t + ½·a·t² with both acceleration sources.
                // Example: x0 0, xVel 100, xAcceleration 20, t 0.5 gives 50 + 2.5 = 52.5.
                this.position.x = this.initialPosition.x + this.xVel * movementTime
                                                    + 0.5f * this.xAcceleration * movementTime * movementTime
                                                    + 0.5f * this.localXAccel * movementTime * movementTime;

                this.position.y = this.initialPosition.y + this.yVel * movementTime
                                                    + 0.5f * this.yAcceleration * movementTime * movementTime
                                                    + 0.5f * this.localYAccel * movementTime * movementTime;
            }


            if (bUseGravity)
            {
                // Distance from the start point to the gravity point, with the x difference
                // weighted by resolutionWidth / resolutionHeight.
                float distance = Mathf.Pow(Mathf.Pow((this.gravityXPos - this.initialPosition.x) * this.resolutionWidth / this.resolutionHeight, 2) + Mathf.Pow(this.gravityYPos - this.initialPosition.y, 2), 0.5f);

                // The pull grows with the square of movementTime over a scaled distance. Example:
                // distance 0.5, gravityPower 1 and gravityStrength 2 give 1.0. At t 0.5 s,
                // gravityInterp = 0.25, so the particle moves a quarter of the way toward the
                // point.
                float modifiedGravityDistance = distance / this.gravityPower * this.gravityStrength;

                float gravityInterp = movementTime / modifiedGravityDistance;
                gravityInterp *= gravityInterp;

                this.position.x += (this.gravityXPos - this.position.x) * gravityInterp;
                this.position.y += (this.gravityYPos - this.position.y) * gravityInterp;

                distance = Mathf.Pow(Mathf.Pow((this.gravityXPos - this.position.x) * this.resolutionWidth / this.resolutionHeight, 2) + Mathf.Pow(this.gravityYPos - this.position.y, 2), 0.5f);

                // Coming within gravityRadius, or a pull factor above 1 that would carry it past
                // the point, counts as arrival. Only black-hole gravity acts on it. Destroy(this)
                // removes this component, not its GameObject, and triggers OnDestroy. The return
                // skips all drawing for this frame.
                if (distance < this.gravityRadius || gravityInterp > 1.0f)
                {
                    if (bBlackHole)
                    {
                        this.bExpired = true;

                        Destroy(this);
                        return;
                    }
                }
            }


            //---------------------------- Scale Section //
            this.scale = this.startScale + (this.endScale - this.startScale) * interp;

            if (bMatchRotationToDirection)
            {
                // Atan2 gives radians with 0 along +x. Converting to degrees and adding 90 gives
                // the quad's rotation, which is applied with its sign inverted.
                this.rotate = (angle * 180.0f / 3.1415927f) + 90.0f;
            }
            else
            {
                // Rotation is linear in movementTime seconds, so rotateRate is in degrees per
                // second.
                this.rotate = this.startRotation + this.rotateRate * movementTime;
            }
            this.fade = this.startFade + (this.endFade - this.startFade) * interp;

            this.color.r = this.startColor.r + (this.endColor.r - this.startColor.r) * interp;
            this.color.g = this.startColor.g + (this.endColor.g - this.startColor.g) * interp;
            this.color.b = this.startColor.b + (this.endColor.b - this.startColor.b) * interp;


            if (this.bUseColorGradient == true)
            {
                // Gradient tables are indexed [sample, row]. The sample is interp mapped to 0..127
                // and the row comes from colorIndex, so one table can hold several gradients. The
                // colour gradient replaces the lerped colour.
                int sampleIndex = (int)(interp * 127);
                int gradientRow = this.colorIndex;

                this.color.r = this.colorGradient[sampleIndex, gradientRow].r;
                this.color.g = this.colorGradient[sampleIndex, gradientRow].g;
                this.color.b = this.colorGradient[sampleIndex, gradientRow].b;
            }

            if (this.bUseOpacityGradient == true)
            {
                int sampleIndex = (int)(interp * 127);
                int gradientRow = this.opacityIndex;

                // The opacity gradient replaces the lerped fade outright.
                this.fade = this.opacityGradient[sampleIndex, gradientRow];
            }

            if (this.bUseScaleGradient == true)
            {
                int sampleIndex = (int)(interp * 127);
                int gradientRow = this.scaleIndex;

                // The scale gradient multiplies the lerped scale instead of replacing it.
                this.scale *= this.scaleGradient[sampleIndex, gradientRow];
            }

            

            if (this.bWavy)
            {
                this.offset.x = 0;

                // The wobble uses the raw age, so bReverse and interp don't affect it. It is a
                // sine on local y with one cycle per period ms. It is then rotated by the heading
                // so it swings across the direction of travel.
                float elapsedTime = PhantomUtil.PhantomGetTimeMS() - this.createTime;
                float secondaryInterp = 2.0f * 3.1415927f * (elapsedTime / this.period);
                this.offset.y = this.amplitude * Mathf.Sin(secondaryInterp);

                offset = offset.RotateAroundPoint(new PhantomPoint(0.0f, 0.0f), angle);
            }

        }

        // Set even after expiry, since the drawing code below still runs.
        this.lastUpdateTime = currentTime;
        // Screen-space rect centred on position plus the wobble offset, using the unscaled width
        // and height. scale is applied later to the transform, not to this rect or the clip maths.
        PhantomRect newRect = new PhantomRect(this.position.x - this.width / 2.0f + this.offset.x,
												this.position.y - this.height / 2.0f + this.offset.y,
												this.width,
												this.height);


        // fade becomes the alpha of all four vertex colours.
        Color[] newColors = new Color[] { new Color(this.color.r,this.color.g,this.color.b,this.fade),
                                      new Color(this.color.r,this.color.g,this.color.b,this.fade),
                                      new Color(this.color.r,this.color.g,this.color.b,this.fade),
                                      new Color(this.color.r,this.color.g,this.color.b,this.fade)
        };


        particleMesh.colors = newColors;



        if (this.bUsesTilemap)
        {
            // The frame advances at most once per update, once tileMapUpdateInterval ms have
            // passed since the last advance. It runs on clock time, independent of interp.
            if (this.timeSinceLastFrameUpdate + this.tileMapUpdateInterval < PhantomUtil.PhantomGetTimeMS())
            {
                this.tilemapCurrentFrame++;
                // Frames run from 0 to tilemapFrameCount - 1, then wrap to 0.
                if (this.tilemapCurrentFrame >= this.tilemapFrameCount)
                {
                    this.tilemapCurrentFrame = 0;
                }
                this.timeSinceLastFrameUpdate = PhantomUtil.PhantomGetTimeMS();
            }

            // Frame to grid cell: row = frame / framesPerLine, column = frame % framesPerLine.
            // Example: 10 frames per line and frame 13 give row 1, column 3.
            int tilemapLinesPlace = this.tilemapCurrentFrame / this.tilemapFramesPerLine;
            int tilemapFramesPerLinePlace = this.tilemapCurrentFrame % this.tilemapFramesPerLine;




            // Left U of the cell: w for each earlier column, plus a border on both sides of each
            // earlier column and one before this cell. Example: w 0.1, border 0.01, column 3 gives
            // 0.3 + 0.07 = 0.37, with the right U at 0.47. V is taken as 1 minus the same sum,
            // because UV origin is bottom-left while rows count from the top.
            float upperLeftFrameX = this.tilemapFrameSize.w * (tilemapFramesPerLinePlace + 0) + this.tileMapBorderX * (tilemapFramesPerLinePlace * 2 + 1);
            float upperLeftFrameY = 1 - (this.tilemapFrameSize.h * (tilemapLinesPlace + 0) + this.tileMapBorderY * (tilemapLinesPlace * 2 + 1));



            float lowerLeftFrameY = 1 - (this.tilemapFrameSize.h * (tilemapLinesPlace + 0) + this.tilemapFrameSize.h + this.tileMapBorderY * (tilemapLinesPlace * 2 + 1));
            float lowerRightFrameX = this.tilemapFrameSize.w * (tilemapFramesPerLinePlace + 0) + this.tilemapFrameSize.w + this.tileMapBorderX * (tilemapFramesPerLinePlace * 2 + 1);



            Vector2[] newUV = new Vector2[] { new Vector2(upperLeftFrameX, lowerLeftFrameY),
                                       new Vector2(upperLeftFrameX, upperLeftFrameY),
                                       new Vector2(lowerRightFrameX, upperLeftFrameY),
                                       new Vector2(lowerRightFrameX, lowerLeftFrameY)
            };
            particleMesh.uv = newUV;



        }
        else
        {
            // Without a tilemap the whole texture is used, in the same corner order as Start.
            Vector2[] newUV = new Vector2[] { new Vector2(0, 0),
                                       new Vector2(0, 1),
                                       new Vector2(1, 1),
                                       new Vector2(1, 0)};
            particleMesh.uv = newUV;
        }

        bool offscreen = false;
        if (this.bUseClipRect)
        {
            // A rotated quad is never trimmed. It is hidden outright once its centre leaves
            // clipRect, and otherwise drawn in full.
            if (this.rotate != 0)
            {
                if (!PhantomUtil.IsPointInRect(this.position, this.clipRect))
                {
                    offscreen = true;
                }
            }
            else
            {
                float uvOffsetTop = 0;
                float uvOffsetBottom = 0;
                float uvOffsetLeft = 0;
                float uvOffsetRight = 0;

                float cutTop = 0;
                float cutBottom = 0;

                float cutLeft = 0;
                float cutRight = 0;



                // The quad is hidden when it lies wholly beyond any side of clipRect.
                if (newRect.y + newRect.h < this.clipRect.y)
                {
                    offscreen = true;
                }
                if (newRect.y > this.clipRect.y + this.clipRect.h)
                {
                    offscreen = true;
                }

                if (newRect.x + newRect.w < this.clipRect.x)
                {
                    offscreen = true;
                }
                if (newRect.x > this.clipRect.x + this.clipRect.w)
                {
                    offscreen = true;
                }


                if (!offscreen)
                {
                    // Each overhanging edge is cut off the rect, and the same fraction of
                    // tilemapFrameSize is cut off the UVs. Example: with h 0.2 starting 0.05
                    // before clipRect.y, cutTop is 0.05, a quarter of the height, so the top V
                    // drops by 0.25 × tilemapFrameSize.h.
                    if (newRect.y < this.clipRect.y)
                    {
                        cutTop = (this.clipRect.y - newRect.y);
                        uvOffsetTop = cutTop / newRect.h * this.tilemapFrameSize.h;
                    }

                    if (newRect.y + newRect.h > this.clipRect.y + this.clipRect.h)
                    {
                        cutBottom = (newRect.y + newRect.h) - (this.clipRect.y + this.clipRect.h);
                        uvOffsetBottom = cutBottom / newRect.h * this.tilemapFrameSize.h;
                    }
                    if (newRect.x < this.clipRect.x)
                    {
                        cutLeft = (this.clipRect.x - newRect.x);
                        uvOffsetLeft = cutLeft / newRect.w * this.tilemapFrameSize.w;
                    }
                    if (newRect.x + newRect.w > this.clipRect.x + this.clipRect.w)
                    {
                        cutRight = (newRect.x + newRect.w) - (this.clipRect.x + this.clipRect.w);
                        uvOffsetRight = cutRight / newRect.w * this.tilemapFrameSize.w;
                    }
                    // Screen y grows toward the bottom edge here, so a top cut moves y and shrinks
                    // h, while a bottom cut only shrinks h.
                    newRect.y = newRect.y + cutTop;
                    newRect.h = newRect.h - cutBottom - cutTop;

                    newRect.x = newRect.x + cutLeft;
                    newRect.w = newRect.w - cutRight - cutLeft;







                    // Reads back the UVs written earlier this update by corner order: uv[0]
                    // lower-left, uv[1] upper-left, uv[2] upper-right.
                    float leftU = this.particleMesh.uv[0][0];
                    float topV = this.particleMesh.uv[1][1];

                    float bottomV = this.particleMesh.uv[0][1];
                    float rightU = this.particleMesh.uv[2][0];


                    Vector2[] newUV = new Vector2[] { new Vector2(leftU + uvOffsetLeft, bottomV + uvOffsetBottom),//lower left corner
                                                 new Vector2(leftU + uvOffsetLeft, topV - uvOffsetTop),//upper left corner
                                                 new Vector2(rightU - uvOffsetRight, topV - uvOffsetTop),//upper right corner
                                                 new Vector2(rightU - uvOffsetRight, bottomV + uvOffsetBottom)};//lower right
                    particleMesh.uv = newUV;
                }
            }
        }

        PhantomRect worldRect = DrawUtils.ConvertScreenSpaceRectToWorldSpace(newRect);

        // The z position is the draw depth. The trimmed world-space w and h, times scale, size the
        // unit quad.
        this.transform.position = new Vector3(worldRect.x, worldRect.y, (float)iZDepth);

        this.transform.localScale = new Vector3(worldRect.w * scale, worldRect.h * scale, 1f);
        this.transform.localRotation = Quaternion.Euler(0, 0, -rotate);

        if (offscreen)
        {
            // A hidden particle keeps updating but is scaled to zero in x and y instead of being
            // disabled.
            this.transform.localScale = new Vector3(0, 0, 1);
        }
    }

    /// <summary>
    /// Only a particle with an emitter notifies it and destroys the filter's mesh. Without one, the
    /// mesh is left alone.
    /// </summary>
    public void OnDestroy()
    {
        if (this.emitter != null)
        {
            this.emitter.OnParticleFinished(this.transform.gameObject);
            

            Mesh oldMesh = this.GetComponent<MeshFilter>().sharedMesh;
            Destroy(oldMesh);

            
        }
    }



    protected Material sharedMaterial;
    protected Mesh particleMesh;
    protected bool bIsStarted;


    /// <summary>
    /// Current screen-space centre, rebuilt each update from initialPosition.
    /// </summary>
    public PhantomPoint position;
    public PhantomPoint initialPosition;

    /// <summary>
    /// Wobble displacement added when the rect is placed. It keeps its last value when bWavy is
    /// off.
    /// </summary>
    public PhantomPoint offset;

    public float scale;

    public float fade; // 0.0 means completely faded//

    public float rotate;

    public bool bExpired = false;
    

    /// <summary>
    /// Time in ms of the last update that got past the start check.
    /// </summary>
    public float lastUpdateTime;

    public float xVel;
    public float xAcceleration;

    public float yVel;
    public float yAcceleration;

    public float startScale; //going to be ratio of desired final size to sprite image file(Where image file is normal size) //
    public float endScale;

    public bool bMatchRotationToDirection;
    public float startRotation;
    public float  rotateRate; // Rotate Rate * expired buff duration (in seconds) = rotation right now.

    public float startFade;
    public float endFade;

    public bool bWavy;
    public float amplitude;
    public float period;

    public PhantomColor startColor;
    public PhantomColor endColor;
    public PhantomColor color;

    public float createTime; // Time in MS when this particle was created. !CONTRAST WITH STANDARD PARTICLE TIMES. DO NOT USE MS FROM CURRENT TIME - instead use COMPARISONS OF DIFFERENT PARTICLE TIMES//
    public float lifetime; // Amount of time this should last in MS//

    public bool bReverse;

    public float width;
    public float height;


    public float resolutionWidth;
    public float resolutionHeight;

    /// <summary>
    /// Added to xAcceleration in both the velocity and position formulas.
    /// </summary>
    public float localXAccel;
    public float localYAccel;

    public PhantomParticleEmitter emitter;

    public bool bUsesTilemap;

    /// <summary>
    /// Only w and h are read: one frame's size in UV units. It is used for cell placement and clip
    /// trimming.
    /// </summary>
    public PhantomRect tilemapFrameSize;
    public int tilemapFrameCount;
    public int tilemapCurrentFrame;
    /// <summary>
    /// Time in ms of the last frame advance, compared against tileMapUpdateInterval.
    /// </summary>
    public float timeSinceLastFrameUpdate;
    public float tileMapUpdateInterval;

    public int tilemapFramesPerLine;
    public int tilemapLines;

    /// <summary>
    /// Border in UV units on each side of every frame.
    /// </summary>
    public float tileMapBorderX;
    public float tileMapBorderY;


    //Relevant Gravity Data//
    public bool bUseGravity;

    /// <summary>
    /// When set, arrival at the gravity point destroys the particle.
    /// </summary>
    public bool bBlackHole;

    public float gravityXPos;
    public float gravityYPos;
    public float gravityRadius;
    public float gravityStrength;
    public float gravityPower;

    public float interp;



    /// <summary>
    /// Row selectors into the matching gradient tables.
    /// </summary>
    public int opacityIndex;
    public int colorIndex;



    public bool bUseOpacityGradient;
    public PhantomColor[,] colorGradient;

    public bool bUseColorGradient;
    public float[,] opacityGradient;


    public bool bUseScaleGradient;

    /* Scale gradient sampled at 128 different points by interp.
	 */
    public float[,] scaleGradient;
    public int scaleIndex;


    public bool bUsePositionGradient;

    /* Position gradient sampled at 128 different points by interp.
     */
    public float[,] positionGradient;
    public int positionIndex;


    //Clip Rects//
    public bool bUseClipRect;
    public bool bRelativeClipRect;

    /// <summary>
    /// Clip area in the same screen space as the particle rect. It is read only when bUseClipRect
    /// is set.
    /// </summary>
    public PhantomRect clipRect;


    protected bool m_bUseLayeredRendering = false;
};
