/*
 * Exposes a dictionary of SettingsItem keys and values as dynamic component-model properties, with
 * one SettingsItemDescriptor per key. The descriptors read and write that dictionary through their
 * holder, and every write marks the holder dirty and raises DirtyChanged. The property set is
 * built once in the constructor, so keys added to the dictionary later get no descriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Brarovo.Data;

namespace Brarovo.UI
{
	/// <summary>
	/// Holder for (almost fully) dynamically controllable settings
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	internal class SettingsHolder : Component, ICustomTypeDescriptor
	{
		/// <summary>
		/// Only SetDirty assigns this, and the only caller of SetDirty in this class passes true.
		/// </summary>
		bool m_dirty;
		/// <summary>
		/// Сигнализирует об изменении состояния "грязности", в том
		/// числе о переходе "грязности" на возможность очистки, если
		/// передано состояние в false
		/// </summary>
		public event EventHandler DirtyChanged;

		public SettingsHolder()
		{
			// The parameterless constructor leaves m_settings null and the collection empty, so
			// such a holder exposes no properties.
			m_collection = new PropertyDescriptorCollection(null);
		}

		/// <summary>
		/// Construct a settings holder with specified settings
		/// </summary>
		/// <param name="settings"></param>
		public SettingsHolder(Dictionary<SettingsItem, object> settings):this()
		{
			// The dictionary is kept by reference, so edits made through the descriptors are
			// visible to whoever passed it in.
			m_settings = settings;
			foreach (var key in settings.Keys)
			{
				var descriptor = new SettingsItemDescriptor(this, key);
				m_collection.Add(descriptor);
			}
		}

		/// <summary>
		/// Признак "грязности"
		/// </summary>
		public bool IsDirty
		{
			get { return m_dirty; }
		}

		/// <summary>
		/// Устанавливает состояние "грязности" и
		/// вызывает OnDirtyChanged
		/// </summary>
		/// <param name="dirty"></param>
		void SetDirty(bool dirty)
		{
			m_dirty = dirty;
			// The event is raised on every call, even when the flag already had this value.
			OnDirtyChanged();
		}

		/// <summary>
		/// Вызывается при изменении состояния IsDirty
		/// </summary>
		protected virtual void OnDirtyChanged()
		{
			if (DirtyChanged != null)
				DirtyChanged(this, new EventArgs());
		}

		Dictionary<SettingsItem, object> m_settings;
		PropertyDescriptorCollection m_collection;

		#region ICustomTypeDescriptor Members

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return new AttributeCollection(null);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return null;
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return m_collection;
		}

		/// <summary>
		/// The attribute filter is ignored, and the same prebuilt collection is returned.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return m_collection;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		/// <summary>
		/// Maps one SettingsItem to a property: its text comes from the item, and its value lives
		/// in the holder's dictionary under that item.
		/// </summary>
		internal sealed class SettingsItemDescriptor : PropertyDescriptor
		{
			SettingsHolder m_sh;
			SettingsItem m_item;

			public SettingsItemDescriptor(SettingsHolder sh, SettingsItem item)
				: base(item.Name, null)
			{
				m_sh = sh;
				m_item = item;
			}

			public override string Description
			{
				get
				{
					return m_item.Description;
				}
			}

			protected override Attribute[] AttributeArray
			{
				get
				{
					// Password items get PasswordPropertyTextAttribute so their text is masked;
					// all other items keep the base attributes.
					return m_item.Type == SettingsItemType.Password ?
						new Attribute[] { new PasswordPropertyTextAttribute(true) } : base.AttributeArray;
				}
			}
			public override string Category
			{
				get
				{
					return m_item.CategoryName;
				}
			}

			public override string DisplayName
			{
				get
				{
					return m_item.FriendlyName;
				}
			}

			public override Type ComponentType
			{
				get { return typeof(SettingsHolder); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get
				{
					switch (m_item.Type)
					{
						case SettingsItemType.Int:
							return typeof(int);
						case SettingsItemType.String:
						case SettingsItemType.Password:
							return typeof(string);
						// Any item type not listed above is reported as object.
						default:
							return typeof(object);
					}
				}
			}

			public override bool CanResetValue(object component)
			{
				// Reset is not offered to callers, although ResetValue would store null for the
				// item.
				return false;
			}

			public override object GetValue(object component)
			{
				// The dictionary indexer throws KeyNotFoundException if this item has been removed
				// since the descriptor was built.
				return m_sh.m_settings[m_item];
			}

			public override void ResetValue(object component)
			{
				m_sh.m_settings[m_item] = null;
			}

			public override void SetValue(object component, object value)
			{
				// The value is stored as given, without conversion, and the holder is marked dirty
				// even if the value is unchanged.
				m_sh.m_settings[m_item] = value;
				m_sh.SetDirty(true);
			}

			public override bool ShouldSerializeValue(object component)
			{
				// Always false, so no value is ever reported as differing from a default that
				// needs persisting.
				return false;
			}
		}
	}
}
