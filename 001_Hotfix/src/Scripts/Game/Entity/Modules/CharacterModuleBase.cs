using UnityEngine;

public class CharacterModuleBase : EntityModuleBase<CharacterEntity>
{

}
