/*
 * Action marked on an object: none, delete or modify.
 */
namespace Valtenor.OsmLibrary
{
    public enum JosmObjectAction
    {
        None,
        Delete,
        Modify
    }
}
