namespace IxmeFen.Objects;
/// <summary>
/// first used for QueryDesign
/// object to query
/// object to hold result
/// </summary>
public interface IEntityQuery
{
    IObjQuery ObjQuery { get; }

    // creating a new list to hold the new result set
    IObjList ObjList { get; }

    // replacing the list with actual result set
    void UpdateResult(bool isUpdate);
}
