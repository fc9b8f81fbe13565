/*
 * Patrols a 2D body between two markers: each physics step the current state sets its velocity,
 * then its x position is checked against the markers, and flipping the x scale reverses the
 * direction moveState drives.
 */
using UnityEngine;

public class aiShopping : MonoBehaviour
{
    public Transform maxLeft, maxRight;
    private Transform trans;
    private Vector3 scale;
    private Rigidbody2D body;
    
    enum shoppingStates {idle, move};
    private shoppingStates shopStates = shoppingStates.move; 
    [SerializeField]
    private int speed = 50;
    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        trans = GetComponent<Transform>();
        // Starting scale, which moveState uses to turn the current scale into a direction sign.
        scale = trans.localScale;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        switch (shopStates)
        {
            case shoppingStates.idle:
                idleState();
                break;
            case shoppingStates.move:
                moveState();
                break;
        }
        Debug.Log(trans.position.x > maxRight.localPosition.x);
        // The facing test makes one flip per crossing, so a body still past the marker does not
        // flip back.
        if(trans.position.x >= maxRight.localPosition.x)
        {
            if(trans.localScale.x > 0)
                changeDirection();
        }
        else if(trans.position.x <= maxLeft.localPosition.x)
        {
            if(trans.localScale.x < 0)
                changeDirection();
        }
    }

    private void idleState()
    {
        body.velocity = new Vector2(0,0);
    }

    private void moveState()
    {
        // With a starting x scale of 2, a flipped -2 gives -1, so velocity x is -50 at speed 50;
        // vertical velocity is kept.
        body.velocity = new Vector2((trans.localScale.x/scale.x) * speed, body.velocity.y);
    }

    private void changeDirection()
    {
        Vector3 newScale = trans.localScale;
		newScale.x *= -1;
		trans.localScale = newScale;
    }
}
