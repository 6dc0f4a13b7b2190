using UnityEngine;

public class WallMove : MonoBehaviour
{
    public float moveSpeed;
    public float oldPosition;
    public float minY, maxY;

    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        obj = this.gameObject;
        oldPosition = 13.0f;
        // Overrides inspector values, so the wall moves left at 5 units per second.
        moveSpeed = 5;

        minY = 1;
        maxY = 6;
    }

    // Update is called once per frame
    void Update()
    {
        obj.transform.Translate(new Vector3(-1 * moveSpeed * Time.deltaTime, 0f, 0f));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // other.tag from ResetWall
        if (other.tag.Equals("ResetWall"))
        {
            // With the float overload of Random.Range, these values give a height between 1 and 7.
            obj.transform.position = new Vector3(oldPosition, Random.Range(minY, maxY + 1), 0f);
        }
    }
}
