/*
 * Creates a child object under a tile that carries one box collider per layout marker, and keeps
 * it posed to match the tile's rotation. CreateController sets up the child with an identity local
 * transform, builds the colliders, and then applies the tile's current rotation.
 */
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.CityBuilder
{
	public sealed class TileCollidersController : MonoBehaviour
	{
		public const float ColliderHeight = 2.0f;

		public BoxCollider[] Colliders;
		public TileComponent TileComponent;

		private Transform _transform;

		public void AttachColliders(TileGridLayout layout)
		{
			Colliders = new BoxCollider[layout.Markers.Count];

			// Each collider uses the tile footprint with a fixed height of 2, scaled by the local
			// scale. That scale is one when CreateController built the object.
			var tileSize = SingletonResourcesAsset<GameConst>.Instance.SizeTileVector;
			tileSize.y = ColliderHeight;
			var scale = transform.localScale;
			var scaledSize = Vector3.Scale(tileSize, scale);
			var positions = layout.GetMarkerPositions();

			for (var i = 0; i < positions.Length; i++)
			{
				var position = positions[i];
				var collider = gameObject.AddComponent<BoxCollider>();
				collider.center = GameMath.RealPosition(position);
				collider.size = scaledSize;
				Colliders[i] = collider;
			}

			// Rotate uses this cached transform, so AttachColliders must run before Rotate.
			_transform = transform;
		}

		public void Rotate(TileGridLayout layout, byte rotation)
		{
			// The whole child is turned by the rotation and shifted by the layout's offset for
			// that rotation, so the collider centres move with it.
			var offset = layout.GetOffset(rotation);
			_transform.localRotation = GameMath.RealRotation(rotation);
			_transform.localPosition = GameMath.RealPosition(offset);
		}

		public static TileCollidersController CreateController(TileComponent component)
		{
			var gameObject = new GameObject("Colliders");
			gameObject.transform.parent = component.transform;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localRotation = Quaternion.identity;
			gameObject.transform.localScale = Vector3.one;

			var collidersController = gameObject.AddComponent<TileCollidersController>();
			collidersController.TileComponent = component;
			collidersController.AttachColliders(component.Layout);
			collidersController.Rotate(component.Layout, component.Rotation);
			return collidersController;
		}
	}
}
