using System.Collections;

namespace SuperGrid
{
    public class GridCollection : System.Collections.CollectionBase
    {
		private GridExtender grid;

		public GridCollection
			(GridExtender control)  
        {
            grid = control;
        }
        public GridProps this[int index]
        {
			get  
            {
				return((GridProps) (InnerList[index]));
			}

			set  
            {
                InnerList[index] = value;
			}

        }
		
		public GridProps this[string GridID]
        {
			get  
            {
                int index =0;
                foreach(GridProps gridProps in InnerList){
                    // Case-sensitive ordinal match; the first matching entry wins.
                    if(gridProps.GridId == GridID){
                        gridProps.HostingControl = grid;
						return ((GridProps) (InnerList[index]));
                    }
                    index++;
                }
                // No grid has this ID
                return null;
			}
		}

        //IGridProps HostingControl property is held on the object, so that if it is added to the collection, the HostingControl property is initialized with the collection's parent. 
		protected override void OnValidate(object value)  
        {
            (value as GridProps).HostingControl = grid;
		}

        public void Add(GridProps gridProps)
        {
            // Writing through List runs OnValidate, so HostingControl is set on add.
            List.Add(gridProps);
        }

        public void AddAt(int index, GridProps gridProps)
        {
            List.Insert(index, gridProps);
        }
    }
}
