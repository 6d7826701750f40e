/*
 * Drives an entity's Animator by name: Do sets a bool parameter, while ForceDo jumps straight to a
 * state.
 */
using UnityEngine;

public abstract class EntityAnimation : MonoBehaviour {
	protected Animator _animator;

	protected virtual void Start() {
		_animator = null;
	}

	public abstract void Do(string name_, bool isDo_ = true);
	public abstract void ForceDo(string name_, bool isDo_ = true);
}

public class RoleAnimation : EntityAnimation {
	public override void Do(string name_, bool isDo_ = true) {
		// The Animator is looked up lazily on first use, and again whenever it is missing.
		if (!_animator) {
			_animator = gameObject.GetComponent<Animator>();
		}
		if (_animator) {
			_animator.SetBool(name_, isDo_);
		}
	}

	public override void ForceDo(string name_, bool isDo_ = true) {
		if (!_animator) {
			_animator = gameObject.GetComponent<Animator>();
			if (!_animator) {
				return;
			}
		}

		if (isDo_) {
			_animator.Play(name_);
		} else {
			// False plays the "Idle" state rather than stopping name_.
			_animator.Play("Idle");
		}
	}
}
