/*
 * Module base bound to CharacterEntity, fixing the entity type argument.
 */
using UnityEngine;
using Hotfix;

public class CharacterModuleBase : EntityModuleBase<CharacterEntity>
{

}
