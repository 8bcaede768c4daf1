/*
 * Item entities reuse the shared head-top UI with no additions.
 */
using UnityEngine;

public class ItemUI : EntityUIBase
{
}
