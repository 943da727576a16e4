// Stand-in for the game's own classes: plain enemies that hold the game's values, so that the
// plug-in's patches have something to attach to and replace.
using System.Collections;
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

public class JesterAI : EnemyAI
{
    public float popUpTimer;

    public override void Start()
    {
        base.Start();
        SetJesterInitialValues();
    }

    public void SetJesterInitialValues()
    {
        popUpTimer = 30f;
    }
}

public class ClaySurgeonAI : EnemyAI
{
    public float startingInterval = 2f;
    public float endingInterval = 0.5f;
    public float currentInterval = 2f;

    /// <summary>
    /// Each hour shortens the step interval by a quarter second, down to the ending interval.
    /// </summary>
    public void HourChanged()
    {
        currentInterval = Mathf.Max(endingInterval, currentInterval - 0.25f);
    }
}

public class MaskedPlayerEnemy : EnemyAI
{
    public IEnumerator killAnimation()
    {
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(1.2f);
        yield return new WaitForSeconds(1.5f);
    }
}

public class GameNetworkManager
{
    public static GameNetworkManager Instance;

    public bool isHostingGame;
}
