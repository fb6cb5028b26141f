/// <summary>
/// A construction waiting in a foreman's queue: the building and the upgrade to build.
/// </summary>
public class QueuedBuild
{
    public int buildingID;
    public int upgradeID;

    public QueuedBuild(int buildingID, int upgradeID)
    {
        this.buildingID = buildingID;
        this.upgradeID = upgradeID;
    }
}
