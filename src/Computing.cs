using System.Collections.Generic;

/// <summary>
/// The player's computing feature: the parts held and built.
/// </summary>
public class Computing
{
    public List<Component> components = new List<Component>();

    /// <summary>
    /// The player's record of a part; a part never met before gets an empty record, kept from then
    /// on.
    /// </summary>
    public Component GetComponent(int id)
    {
        foreach (Component component in components)
        {
            if (component.id == id)
                return component;
        }

        Component made = new Component(id, 0);
        components.Add(made);
        return made;
    }
}
