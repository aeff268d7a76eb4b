/*
 * Describes a demo group by its title and icon. The base constructor stores the title and then
 * calls the abstract GetImage, so the icon is computed once. Subclass constructor bodies have not
 * run at that point, and only Title is set. StandardGroupDescription offers two shared instances
 * whose icons come from the demo base resources, while GroupDescription loads icons from the
 * application's own images.
 */
using System;
using System.Windows.Media;
using System.Windows;

namespace DevExpress.Xpf.DemoBase {
	public abstract class GroupDescriptionBase : DependencyObject {
		readonly string title;
		readonly ImageSource image;
		protected GroupDescriptionBase(string title) {
			this.title = title;
			image = GetImage();
		}
		protected abstract ImageSource GetImage();
		public ImageSource Image { get { return image; } }
		public string Title { get { return title; } }
		/// <summary>
		/// Removes spaces, ampersands, slashes and parentheses, so "New &amp; Updated" becomes
		/// "NewUpdated". Both GetImage overrides check for a null or empty Title before calling
		/// this.
		/// </summary>
		protected string GetGroupImageName() {
			string[] separators = new string[] { " ", "&", "/", "(", ")" };
			string groupImageName = Title;
			foreach(string separator in separators) {
				groupImageName = groupImageName.Replace(separator, string.Empty);
			}
			return groupImageName;
		}
	}
	public class StandardGroupDescription : GroupDescriptionBase {
		public static readonly StandardGroupDescription NewAndUpdated = new StandardGroupDescription("New & Updated");
		public static readonly StandardGroupDescription HighlightedFeatures = new StandardGroupDescription("Highlighted Features");
		protected StandardGroupDescription(string title) : base(title) { }
		protected override ImageSource GetImage() {
			if (string.IsNullOrEmpty(Title))
				return null;
			return DataHelper.GetDemoBaseImage("Images/GroupIcons/" + GetGroupImageName() + ".png");
		}
	}
	public class GroupDescription : GroupDescriptionBase {
		public GroupDescription(string title) : base(title) { }
		protected override ImageSource GetImage() {
			if(string.IsNullOrEmpty(Title))
				return null;
			return DataHelper.GetImage("/Images/GroupIcons/" + GetGroupImageName() + ".png");
		}
	}
}
