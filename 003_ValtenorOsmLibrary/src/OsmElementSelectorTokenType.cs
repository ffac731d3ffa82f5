/*
 * Token kinds for element selector expressions: NOT, AND, OR, brackets and tags.
 */
namespace Valtenor.OsmLibrary
{
    internal enum OsmElementSelectorTokenType
    {
        Not,
        And,
        Or,
        LeftBracket,
        RightBracket,
        Tag
    }
}
