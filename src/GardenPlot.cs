/// <summary>
/// One plot of the garden.
/// </summary>
public class GardenPlot
{
    public int id;

    public GardenPlot(int id)
    {
        this.id = id;
    }
}
