/// <summary>
/// A short notice shown by an alert icon (a feature's or the overview's orange ones); the id says
/// which.
/// </summary>
public class Alert
{
    public int id;
    public string alertText;

    public Alert(int id, string alertText)
    {
        this.id = id;
        this.alertText = alertText;
    }
}
