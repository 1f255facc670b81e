/*
 * Defines integer codes for graph drawing options in three groups: link style, alignment and
 * layout.
 */
namespace com.quavanex.PPRNUIPsn.style;

[com.ms.vjsharp.cor.JavaInterface]
public interface GraphStyle
{
    /// <summary>
    /// The codes are numbered per group, so values 0, 1 and 2 recur across groups. Compare a value
    /// only against constants from its own group.
    /// </summary>
    public const System.Int32 ORTHOGONAL_LINKSTYLE = 2;
    public const System.Int32 MIXED_LINKSTYLE = 99;
    public const System.Int32 STRAIGHT_LINE_LINKSTYLE = 1;
    public const System.Int32 CENTER_ALIGNMENT = 0;
    public const System.Int32 EAST_ALIGNMENT = 6;
    public const System.Int32 WEST_ALIGNMENT = 7;
    public const System.Int32 NORTH_ALIGNMENT = 8;
    public const System.Int32 SOUTH_ALIGNMENT = 9;
    public const System.Int32 LAYOUT_FREE = 0;
    public const System.Int32 LAYOUT_LEVEL = 1;
    public const System.Int32 LAYOUT_RADIAL = 2;
}
