/*
 * Base for data records: subclasses override build, both parse overloads and Clear; here build
 * returns null and the others do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace DataManager{

	public class BaseDataStruct{
		public IDictionary root = new Dictionary<string, object>();
	
		public virtual JSONObject build(){
			return null;
		}
		
		public virtual void parse(JSONObject obj){
			
		}

		public virtual void parse(string strData){
			
		}

		public virtual void Clear (){
			
		}
	}
}
