// Replacement of the CharacterController2D plug-in, written from its callers with plain physics:
// the object's box (its Collider2D) moves and stops against solid boxes, lands on their tops, and
// reports the trigger boxes it enters and leaves.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterController2D : MonoBehaviour
{
	const float skin = 0.001f;

	public event Action<RaycastHit2D> onControllerCollidedEvent;
	public event Action<Collider2D> onTriggerEnterEvent;
	public event Action<Collider2D> onTriggerExitEvent;

	/// <summary>Set by its owner; nothing here reads it.</summary>
	public bool doFall;

	public Vector3 velocity;
	public bool isGrounded;

	List<Collider2D> triggersInside = new List<Collider2D>();
	HashSet<PlatformControlFaller> fallersLanded = new HashSet<PlatformControlFaller>();
	Collider2D box;

	public void move(Vector3 deltaMovement)
	{
		box = GetComponent<Collider2D>();
		Vector3 start = transform.position;
		Vector3 p = start;
		// The plug-in casts rays from the box's edges against its platform mask. This stub instead
		// tests box overlap against every enabled collider not on this object or its children.
		Collider2D[] others = FindObjectsOfType<Collider2D>().Where(c => c.enabled && !IsMine(c)).ToArray();
		Collider2D[] solids = others.Where(c => !c.isTrigger).ToArray();

		p.x += deltaMovement.x;
		foreach (Collider2D s in solids.Where(s => Overlaps(p, s)))
		{
			float side = p.x + Offset().x < Centre(s).x ? -1 : 1;
			p.x = Centre(s).x + side * (s.size.x / 2 + Size().x / 2) - Offset().x;
			Collided(s, new Vector2(side, 0));
		}

		isGrounded = false;
		Collider2D ground = null;
		p.y += deltaMovement.y;
		foreach (Collider2D s in solids.Where(s => Overlaps(p, s)))
		{
			float side = deltaMovement.y > 0 ? -1 : 1;
			p.y = Centre(s).y + side * (s.size.y / 2 + Size().y / 2) - Offset().y;
			if (side > 0) { isGrounded = true; ground = s; }
			Collided(s, new Vector2(0, side));
		}
		transform.position = p;
		// The speed is the controller's own move; a platform's carry is not part of it.
		if (Time.deltaTime > 0) velocity = (p - start) / Time.deltaTime;

		if (ground != null)
		{
			PlatformControl platform = FindUp<PlatformControl>(ground);
			if (platform != null) transform.position = p = p + platform.onPlayerAtPlatform(this);
			PlatformControlFaller faller = FindUp<PlatformControlFaller>(ground);
			if (faller != null && fallersLanded.Add(faller)) faller.playerOnPlatform();
		}

		List<Collider2D> now = others.Where(c => c.isTrigger && Overlaps(p, c)).ToList();
		foreach (Collider2D c in triggersInside.Where(c => !now.Contains(c)).ToList())
			if (onTriggerExitEvent != null) onTriggerExitEvent(c);
		foreach (Collider2D c in now.Where(c => !triggersInside.Contains(c)).ToList())
			if (onTriggerEnterEvent != null) onTriggerEnterEvent(c);
		triggersInside = now;
	}

	void Collided(Collider2D c, Vector2 normal)
	{
		if (onControllerCollidedEvent != null) onControllerCollidedEvent(new RaycastHit2D { collider = c, normal = normal });
	}

	Vector2 Size() { return box != null ? box.size : new Vector2(1, 1); }
	Vector2 Offset() { return box != null ? box.offset : new Vector2(0, 0); }

	bool Overlaps(Vector3 position, Collider2D c)
	{
		Vector3 mine = position + (Vector3)Offset();
		Vector3 theirs = Centre(c);
		return Mathf.Abs(mine.x - theirs.x) < (Size().x + c.size.x) / 2 - skin
			&& Mathf.Abs(mine.y - theirs.y) < (Size().y + c.size.y) / 2 - skin;
	}

	static Vector3 Centre(Collider2D c) { return c.transform.position + (Vector3)c.offset; }

	bool IsMine(Collider2D c)
	{
		for (Transform t = c.transform; t != null; t = t.parent)
			if (t == transform) return true;
		return false;
	}

	static T FindUp<T>(Collider2D c) where T : Component
	{
		for (Transform t = c.transform; t != null; t = t.parent)
			if (t.GetComponent<T>() != null) return t.GetComponent<T>();
		return null;
	}
}
