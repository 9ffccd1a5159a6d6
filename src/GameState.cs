/*
 * Keeps one game-wide mode in a static field. The UI scripts change it through ChangeState and
 * test it through the Is properties; changing it raises no event.
 */
using UnityEngine;

public class GameState{
    /// <summary>
    /// Zero is the first enum member, so the game starts in Normal.
    /// </summary>
    public static States state=0;
    public enum States
    {
        Normal,
        Mortage,
        Unmortage,
        Build,
        Sell
    }

    public static void ChangeState(States stateTo) {
        if (state == stateTo) {
            return;
        }
        state = stateTo;
    }

    public static bool IsState(States stateTo) {
        if(state == stateTo) {
            return true;
        } else {
            return false;
        }
    }

    public static bool IsNormal {
        get { return IsState(States.Normal); }
    }

    public static bool IsMortage {
        get { return IsState(States.Mortage); }
    }

    /// <summary>
    /// Tests States.Unmortage, even though the property is named IsUnmortaged.
    /// </summary>
    public static bool IsUnmortaged {
        get { return IsState(States.Unmortage); }
    }

    public static bool IsBuild {
        get { return IsState(States.Build); }
    }

    public static bool IsSell {
        get { return IsState(States.Sell); }
    }    
}
