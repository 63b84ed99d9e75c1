/*
 * Runs the game from console commands: it starts level 1, then reads lines until input ends,
 * acting on each and running one 0.05-second frame after it. A line's first word is a command, and
 * its second word is often an object name looked up afresh, since a scene load replaces every
 * object. Commands move the player, fake its collisions and triggers, print an object's
 * components, wait, or send any other object a message. An exception is printed instead of ending
 * the loop.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;

// The engine's part: the build's scenes, the player loop, and the taps, clicks and physics typed on the console.
Level.StartGame();

string line;
while ((line = Console.ReadLine()) != null)
{
    // Repeated spaces are dropped, so "move  3 4" still gives three words; a blank line skips even
    // the frame.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        // Looked up on every line because a scene load destroys and rebuilds the player.
        GameObject player = GameObject.Find("Player");
        GameObject named = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "wait":
                // Counting starts at 0.05 because the frame after the switch is part of the wait,
                // so "wait 1" runs about 20 frames in all.
                for (float waited = 0.05f; waited < float.Parse(words[1]); waited += 0.05f)
                    Engine.Frame(0.05f);
                break;
            case "move":
                player.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "hit":
                // The normal points from the hit object to the player at length 1: a player at (0,
                // 5) hitting Ground at (0, -10) gets (0, 15), then (0, 1).
                Vector3 away = player.transform.position - named.transform.position;
                player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = named, normal = away * (1 / Vector3.Distance(away, Vector3.zero)) });
                break;
            case "enter":
                player.SendMessage("OnTriggerEnter2D", named.GetComponent<Collider2D>());
                break;
            case "exit":
                player.SendMessage("OnTriggerExit2D", named.GetComponent<Collider2D>());
                break;
            case "show":
                Console.WriteLine($"{named.name} active: {named.activeSelf}");
                foreach (Component component in named.GetComponents<Component>())
                {
                    Console.WriteLine("  " + component.GetType().Name);
                    // Only public fields and properties declared on Component subclasses, so
                    // Component's own gameObject, transform, tag and name are left out but
                    // Behaviour's enabled is kept.
                    foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                        .Where(m => (m is FieldInfo || m is PropertyInfo) && m.DeclaringType.IsSubclassOf(typeof(Component))))
                    {
                        object value = member is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)member).GetValue(component);
                        // Arrays and other collections print as their items joined by commas; a
                        // string is printed whole even though it is enumerable.
                        Console.WriteLine($"    {member.Name}: {(value is IEnumerable items && value is not string ? string.Join(", ", items.Cast<object>()) : value)}");
                    }
                }
                break;
            default:
                // The third word becomes an int when it parses as one and stays a string
                // otherwise, as in "Backgrounds SetBackground back2"; MonoBehaviour.Call later
                // converts it to the method's parameter type.
                object argument = words.Length < 3 ? null : int.TryParse(words[2], out int number) ? number : words[2];
                // An unknown object name gives a NullReferenceException, which the catch prints.
                GameObject.Find(words[0]).SendMessage(words[1], argument);
                break;
        }
    }
    catch (Exception error)
    {
        // Reflection wraps a script's exception, so its inner message is the one shown.
        Console.WriteLine((error.InnerException ?? error).Message);
    }
    // Runs after every non-blank line, a failed one included.
    Engine.Frame(0.05f);
}
