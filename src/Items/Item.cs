/*
 * Two serializable item shapes. AItem is a base class holding Id and Name for catalogue items such
 * as Chest; Item is a struct of Id and TypeId stored in inventory slots, where Id 0 marks a free
 * slot for FishTankMenu.CheckNullItem. SerializeField lets Unity serialize the private fields.
 */
using System;
using UnityEngine;

namespace Items
{
    [Serializable]
    public abstract class AItem
    {
        [SerializeField]private int _id;
        [SerializeField]private string _name;
        public AItem(int id, string name)
        {
            _id = id;
            _name = name;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    [Serializable]
    public struct Item
    {
        [SerializeField]private int _id;
        [SerializeField]private int _typeId;

        /// <summary>
        /// Takes typeId first and id second, so new Item(1, 9) gives TypeId 1 and Id 9.
        /// </summary>
        public Item(int typeId, int id)
        {
            _id = id;
            _typeId = typeId;
        }
        
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
    }
}
