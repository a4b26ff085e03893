/*
 * Models one rotatable tile of a square wire-puzzle grid: an integer tile type plus a rotation
 * count decide which of the four sides are open gates, and the same rotation is applied to the
 * sprite. SetTileType writes the unrotated gate layout for a type, then FixOpenGates applies
 * rotateNumber; Update calls FixOpenGates every frame, so gates and transform always follow the
 * current rotateNumber. A click forwards the tile's grid coordinates to the shared ground
 * instance's RotateTile. Color spreads by ColoringSelfAndAround, which stores the color and hands
 * it to each neighbour reached through an open gate using the ground's CheckTileAndColoring and
 * GetTile.
 */
using UnityEngine;

public class MiniGameElectricTileScript : MonoBehaviour
{
	public enum TileColor
	{
		none,
		blue,
		green,
		red,
		falseColor,
	};

	public enum PublicTileType
	{
		empty,
		line,
		power,
		lamp,
	};

	/// <summary>
	/// Sides in clockwise order; when color is passed on, the neighbour receives the side facing
	/// back toward this tile, so an up neighbour gets down and a right neighbour gets left.
	/// </summary>
	public enum Direction
	{
		up,
		right,
		down,
		left,
	};

	#region Public Variables
	/// <summary>
	/// Selects both the gate layout and the rotation table: 0 has no gates, 4 is the cross whose
	/// two axes carry separate colors, and values outside 0..20 match no case and leave the gates
	/// as they were.
	/// </summary>
	public int tileType;
	/// <summary>
	/// Color held by every tile type except 4; type 4 keeps its color per axis in the two fields
	/// below instead.
	/// </summary>
	public TileColor tileColor;
	public TileColor verticalTileColor;
	public TileColor horizontalTileColor;
	public PublicTileType publicTileType;
	/// <summary>
	/// Object shown by TurnOnLamp and hidden by TurnOffLamp; the tile must have it assigned before
	/// either is called.
	/// </summary>
	public GameObject onGameObject;
	#endregion

	private AudioSource audioSourceComponent = null;

	#region Private Variables
	/// <summary>
	/// Written by both SetTileType and FixOpenGates and rewritten every frame for types 1 to 20, so
	/// values set from elsewhere are lost on the next Update unless tileType is 0.
	/// </summary>
	public bool hasOpenGateInUp = false;
	public bool hasOpenGateInRight = false;
	public bool hasOpenGateInDown = false;
	public bool hasOpenGateInLeft = false;
	/// <summary>
	/// Number of quarter turns; only its remainder mod 4 matters, so 5 acts like 1.
	/// </summary>
	public int rotateNumber = 0;
	/// <summary>
	/// Grid column and row; x + 1 is the right neighbour and y - 1 the up neighbour, both checked
	/// against the ground's size.
	/// </summary>
	public int x = 0;
	public int y = 0;
	#endregion
	// Use this for initialization
	void Start()
	{
		// Applies the inspector tileType and rotateNumber on the first frame, so the gates are
		// already correct before any coloring or click handling.
		SetTileType(tileType);
		audioSourceComponent = GetComponent<AudioSource>(); // get audioSourceComponent of this tile that before made it
	}
	
	// Update is called once per frame
	void Update()
	{
		// Re-deriving gates every frame keeps them in step with rotateNumber wherever it is
		// changed, at the cost of running the full type lookup each frame.
		FixOpenGates();
	}

	/// <summary>
	/// Stores the incoming color, then offers it to each in-bounds neighbour behind an open gate;
	/// wantedOpenGate is the side the color entered from. Whether a neighbour accepts and recurses
	/// is up to CheckTileAndColoring, so how far the color spreads depends on that method.
	/// </summary>
	public void ColoringSelfAndAround(TileColor tileColor, Direction wantedOpenGate)
	{
		// A cross tile carries two independent wires: color arriving on the up or down side only
		// sets the vertical color, and color arriving from left or right only sets the horizontal
		// one.
		if (tileType == 4)
		{
			if (wantedOpenGate == Direction.up || wantedOpenGate == Direction.down)
				verticalTileColor = tileColor;
			else
				horizontalTileColor = tileColor;
		}
		else
			this.tileColor = tileColor;
		// For a cross tile only the axis the color came in on is passed on. Example: blue arriving
		// at a cross at (2,3) on its down side reaches (2,2) and (2,4) only; (1,3) and (3,3) are
		// not touched.
		if (tileType != 4 || (wantedOpenGate == Direction.up || wantedOpenGate == Direction.down))
		{
			// Row 0 has no up neighbour, so the y - 1 > -1 test keeps GetTile inside the grid.
			if (hasOpenGateInUp && y - 1 > -1)
			{
				// The parameter tileColor hides the field here; for non-cross tiles both hold the
				// same value after the assignment above, and cross tiles pass the stored axis
				// color instead.
				MiniGameElectricGroundScript.instance.CheckTileAndColoring(MiniGameElectricGroundScript.instance.GetTile(x, y - 1),
					Direction.down, tileType != 4 ? tileColor : verticalTileColor);
			}
		}

		if (tileType != 4 || (wantedOpenGate == Direction.left || wantedOpenGate == Direction.right))
		{
			// size serves as the limit for both x and y, so the grid is treated as square.
			if (hasOpenGateInRight && x + 1 < MiniGameElectricGroundScript.instance.size)
			{
				MiniGameElectricGroundScript.instance.CheckTileAndColoring(MiniGameElectricGroundScript.instance.GetTile(x + 1, y),
					Direction.left, tileType != 4 ? tileColor : horizontalTileColor);
			}
		}

		if (tileType != 4 || (wantedOpenGate == Direction.up || wantedOpenGate == Direction.down))
		{
			if (hasOpenGateInDown && y + 1 < MiniGameElectricGroundScript.instance.size)
			{
				MiniGameElectricGroundScript.instance.CheckTileAndColoring(MiniGameElectricGroundScript.instance.GetTile(x, y + 1),
					Direction.up, tileType != 4 ? tileColor : verticalTileColor);
			}
		}

		if (tileType != 4 || (wantedOpenGate == Direction.left || wantedOpenGate == Direction.right))
		{
			if (hasOpenGateInLeft && x - 1 > -1)
			{
				MiniGameElectricGroundScript.instance.CheckTileAndColoring(MiniGameElectricGroundScript.instance.GetTile(x - 1, y),
					Direction.right, tileType != 4 ? tileColor : horizontalTileColor);
			}
		}
	}

	/// <summary>
	/// Reports the gate flag for one side, as rotation last set it; any value outside the four
	/// named directions gets false.
	/// </summary>
	public bool HasOpenGate(Direction whichDirection)
	{
		if (whichDirection == Direction.up)
			return hasOpenGateInUp;
		else if (whichDirection == Direction.right)
			return hasOpenGateInRight;
		else if (whichDirection == Direction.down)
			return hasOpenGateInDown;
		else if (whichDirection == Direction.left)
			return hasOpenGateInLeft;
		else
			return false;
	}

	/// <summary>
	/// Only toggles the lamp object's active state; lighting follows no gate or color state here.
	/// </summary>
	public void TurnOnLamp()
	{
		onGameObject.SetActive(true);
	}
	public void TurnOffLamp()
	{
		onGameObject.SetActive(false);
	}

	/// <summary>
	/// Unity calls this when the tile's collider is clicked. The rotation is delegated to the
	/// ground by grid position, and the sound plays only when the object has an AudioSource.
	/// </summary>
	void OnMouseDown()
	{
		MiniGameElectricGroundScript.instance.RotateTile(x, y);

		if (audioSourceComponent != null) // if this tile has this component
		{
			audioSourceComponent.Play(); // play our new audioSource
		}
	}

	#region Adjust Functions
	/// <summary>
	/// Writes the unrotated gate layout for a type, which matches the rotation-0 branch of
	/// FixOpenGates for every type from 1 to 20. FixOpenGates then turns it to the current
	/// rotateNumber, so calling this with a nonzero rotateNumber yields rotated gates.
	/// </summary>
	public void SetTileType(int tileType)
	{
		this.tileType = tileType;

		switch (tileType)
		{
			// Type 0 is only set here; FixOpenGates has no branch for it, so an empty tile keeps
			// all four gates closed and its transform is never rotated.
			case 0:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = false;
					break;
				}
			case 1:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = true;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = true;
					break;
				}
			case 2:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = false;
					break;
				}
			case 3:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = true;
					break;
				}
			case 4:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
		// Wire 2 SetTYype
			case 5:
				{
					// Types 5, 9 and 13 share one layout, as do 6, 10 and 14, then 7, 11 and 15,
					// and finally 8, 12 and 16. The separate numbers keep them apart for whatever
					// compares tileType.
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = false;
					break;
				}
			case 6:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 7:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 8:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			// Wire 3 SetTYype
			case 9:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = false;
					break;
				}
			case 10:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 11:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 12:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			// Wire 4 SetTYype
			case 13:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = false;
					break;
				}
			case 14:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 15:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
			case 16:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
		// output SetTYype
			case 17:
				{
					// Types 17, 18 and 19 each open only the left side before rotation.
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = true;
					break;
				}
			case 18:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = true;
					break;
				}
			case 19:
				{
					hasOpenGateInUp = false;
					hasOpenGateInRight = false;
					hasOpenGateInDown = false;
					hasOpenGateInLeft = true;
					break;
				}
			case 20:
				{
					hasOpenGateInUp = true;
					hasOpenGateInRight = true;
					hasOpenGateInDown = true;
					hasOpenGateInLeft = true;
					break;
				}
		}

		// Must run after the switch, because the switch always writes the rotation-0 layout and
		// only this call turns it to rotateNumber.
		FixOpenGates();
	}

	/// <summary>
	/// For each type, picks the gate set and the sprite's Z angle for rotateNumber mod 4. Every
	/// quarter turn is -90 degrees, which is clockwise on screen, and each open side moves one step
	/// clockwise: up to right, right to down, down to left, left to up.
	/// </summary>
	void FixOpenGates()
	{
		// A negative rotateNumber leaves a remainder from -3 to -1 under C#'s %, which matches no
		// branch, so gates and rotation stay as they were.
		int tempRotate = rotateNumber;
		tempRotate %= 4;

		// horizontal Setting
		if (tileType == 1)
		{
			// A straight tile has the same gates after a half turn, so steps 0 and 2 both open
			// left and right, and steps 1 and 3 both open up and down.
			if (tempRotate % 4 == 0)
			{ 
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				// A quarter turn clockwise carries the right gate to down and the left gate to up.
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		// angled Setting
		else if (tileType == 2)
		{
			// Example: rotateNumber 5 gives step 1, so the right and down gates of the unrotated
			// corner become down and left, with the sprite at -90 degrees.
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
		}
		// vertical Setting
		if (tileType == 3)
		{
			// This starts a second if chain rather than an else-if; for types 1 and 2 every test
			// in it fails, so only one branch ever writes the gates.
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
		}

		// crossTile Setting
		else if (tileType == 4)
		{
			// All four gates stay open at every step, and only the sprite turns; which side feeds
			// which axis color is decided in ColoringSelfAndAround, not here.
			hasOpenGateInUp = true;
			hasOpenGateInRight = true;
			hasOpenGateInDown = true;
			hasOpenGateInLeft = true;
			if (tempRotate % 4 == 0)
				transform.rotation = Quaternion.Euler(0, 0, 0);
			else if (tempRotate % 4 == 1)
				transform.rotation = Quaternion.Euler(0, 0, -90);
			else if (tempRotate % 4 == 2)
				transform.rotation = Quaternion.Euler(0, 0, -180);
			else if (tempRotate % 4 == 3)
				transform.rotation = Quaternion.Euler(0, 0, -270);
		}

		// Wire 2 Setting
		else if (tileType == 5)
		{
			// A single gate, pointing down at step 0, then left, up and right on the following
			// steps.
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 6)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 7)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 8)
		{
			// Types 8, 12 and 16 open all gates but set no rotation, so their sprite keeps
			// whatever rotation it already had.
			hasOpenGateInUp = true;
			hasOpenGateInRight = true;
			hasOpenGateInDown = true;
			hasOpenGateInLeft = true;
		}

		// Wire 3 FixOpenGates()
		else if (tileType == 9)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 10)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 11)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 12)
		{
			hasOpenGateInUp = true;
			hasOpenGateInRight = true;
			hasOpenGateInDown = true;
			hasOpenGateInLeft = true;
		}

		// Wire 4 FixOpenGates() 
		else if (tileType == 13)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 14)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 15)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = true;
				hasOpenGateInRight = true;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 16)
		{
			hasOpenGateInUp = true;
			hasOpenGateInRight = true;
			hasOpenGateInDown = true;
			hasOpenGateInLeft = true;
		}

		// Wire fake output FixOpenGates()
		else if (tileType == 17)
		{
			// Types 17 to 19 share this table: one gate, left at step 0, then up, right and down.
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 18)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 19)
		{
			if (tempRotate % 4 == 0)
			{
				transform.rotation = Quaternion.Euler(0, 0, 0);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = true;
			}
			else if (tempRotate % 4 == 1)
			{
				transform.rotation = Quaternion.Euler(0, 0, -90);
				hasOpenGateInUp = true;
				hasOpenGateInRight = false;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 2)
			{
				transform.rotation = Quaternion.Euler(0, 0, -180);
				hasOpenGateInUp = false;
				hasOpenGateInRight = true;
				hasOpenGateInDown = false;
				hasOpenGateInLeft = false;
			}
			else if (tempRotate % 4 == 3)
			{
				transform.rotation = Quaternion.Euler(0, 0, -270);
				hasOpenGateInUp = false;
				hasOpenGateInRight = false;
				hasOpenGateInDown = true;
				hasOpenGateInLeft = false;
			}
		}
		else if (tileType == 20)
		{
			// Like the cross, all gates stay open and only the sprite's angle follows the step;
			// this chain uses separate ifs, but the remainders cannot overlap, so at most one
			// angle is set.
			hasOpenGateInUp = true;
			hasOpenGateInRight = true;
			hasOpenGateInDown = true;
			hasOpenGateInLeft = true;

			if (tempRotate % 4 == 0)
				transform.rotation = Quaternion.Euler(0, 0, 0);
			if (tempRotate % 4 == 1)
				transform.rotation = Quaternion.Euler(0, 0, -90);
			if (tempRotate % 4 == 2)
				transform.rotation = Quaternion.Euler(0, 0, -180);
			if (tempRotate % 4 == 3)
				transform.rotation = Quaternion.Euler(0, 0, -270);
		}
	}
	#endregion
}
