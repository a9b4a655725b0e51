/*
 * Previews one frame of the attached Animator whenever gizmos are drawn, by playing the AnimName
 * state at normalized time AnimTime.
 */
using UnityEngine;

public class AnimEffectDebuger : MonoBehaviour {
    Animator m_animator;
    public float AnimTime;
    public string AnimName = "stand";
    void Start () 
    {
        m_animator = gameObject.GetComponent<Animator>();
	}
	void Update () 
    {
		
	}

    void OnDrawGizmos()
    {
        if (m_animator == null)
        {
            m_animator = gameObject.GetComponent<Animator>();
        }
        if (m_animator != null)
        {
            m_animator.Play(AnimName, 0, AnimTime);
            // A zero-time update applies the pose at once without advancing the clip.
            m_animator.Update(0);
        }
    }

}
