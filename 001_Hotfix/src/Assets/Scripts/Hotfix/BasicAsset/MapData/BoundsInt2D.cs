using UnityEngine;


    /// <summary>
    /// Structure that is used to describe bounding volume in 2D Cartesian coordinate system.
    /// </summary>
    public struct BoundsInt2D
    {
        public Vector2Int min;
        public Vector2Int max;
        public BoundsInt2D(int startX, int startY, int endX, int endY)
        {
            min = new Vector2Int(startX, startY);
            max = new Vector2Int(endX, endY);
        }

        public void SetMinMax(Vector2Int min, Vector2Int max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        ///   <para>Is 'position' contained in the box?</para>
        /// </summary>
        /// <param name="position"></param>
        public bool Contains(Vector2Int position)
        {
            // Both ends are inclusive: min (0,0) and max (2,2) contain (2,2). If min exceeds max
            // on an axis, nothing is contained.
            return position.x >= this.min.x && position.x <= this.max.x && position.y >= this.min.y && position.y <= this.max.y;
        }
        public override string ToString()
        {
            return $"Min:{min} Max:{max}";
        }
    }
