using UnityEngine;

public class ObjectMove : MonoBehaviour
{
    public float moveSpeed;
    public float moveRange;

    private Vector3 originalPosition;
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        obj = this.gameObject;
        originalPosition = obj.transform.position;
        // At 0.7 units per second it drifts 13 units in about 18.6 s, then snaps back.
        moveSpeed = 0.7f;
        moveRange = 13.0f;
    }

    // Update is called once per frame
    private void Update()
    {
        obj.transform.Translate(new Vector3(-1 * moveSpeed * Time.deltaTime, 0f, 0f));

        // Distance is measured from the start position.
        if (Vector3.Distance(originalPosition, obj.transform.position) > moveRange)
        {
            obj.transform.position = originalPosition;
        }
    }
}
