/*
 * Moves the plane forward at a constant speed every frame and rolls it from side to side. Until a
 * drop begins, it also turns its heading toward a point near the player. The first time it enters
 * an "Air"-tagged trigger, it starts a coroutine that spawns the box at its first child after a
 * random 2 to 6 second delay. It also destroys the plane 50 seconds later. Hitting a
 * "FlareBullet"-tagged trigger calls Rescue.RescueOn.
 */
using UnityEngine;
using System.Collections;

public class AirPlane : MonoBehaviour
{
    public float speed;
    private float timer;

    Vector3 startAngles;
    float offset;

    public GameObject box;
    private Transform point;

    bool isReady = true;
    private float timerDrop = 0;
    private AudioSource source;

    private Transform player;
    private bool isDrop = false;
    void Start()
    {
        player = BackpackSystem.Instance.transform;
        source = GetComponent<AudioSource>();
        source.PlayDelayed(15f);

        timerDrop = Random.Range(2f, 6f);
        point = transform.GetChild(0);

        startAngles = transform.rotation.eulerAngles;

        offset = Random.Range(-20f, 20f);
    }
    void Update()
    {
        timer += Time.deltaTime;
        transform.position += transform.forward * speed * Time.deltaTime;

        if (!isDrop)
        {
            // The same offset is added to x and z, so the aim point sits diagonally off the player
            // by up to 20 units; using the plane's own y keeps the turn horizontal.
            var direction = new Vector3(player.position.x + offset, transform.position.y, player.position.z + offset) - transform.position;

            var lookRotation = Quaternion.LookRotation(direction);

            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime / 3f);
        }


        // Keeps the starting pitch and the steered yaw, and replaces the roll with a swing between
        // -15 and 15 degrees that repeats every 2π seconds.
        transform.rotation = Quaternion.Euler(startAngles.x, transform.rotation.eulerAngles.y, Mathf.Sin(timer) * 15);
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Air")
        {
            if (isReady)
            {
                StartCoroutine(Drop());
                Destroy(this.gameObject, 50f);
            }
        }
        else if (other.tag == "FlareBullet")
        {
            Rescue.Instance.RescueOn();
        }
    }
    private IEnumerator Drop()
    {
        isDrop = true;
        // Clearing isReady stops later "Air" triggers from starting another drop or destroy timer.
        isReady = false;
        yield return new WaitForSeconds(timerDrop);

        Instantiate(box, point.position, this.transform.rotation);
    }
}
