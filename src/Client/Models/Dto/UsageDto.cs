/*
 * Request and response types for posting usage, plus the Usage record. Each request's Valid
 * combines the base check with the Usage checks, so a request is valid only if every Usage it
 * holds is.
 */
using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class PostSingleUsageRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Usage object
        /// </summary>
        [DataMember]
        public Usage Usage { get; set; }

        /// <summary>
        /// False when Usage is null, before Usage.Valid is evaluated.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid &&
                        this.Usage != null &&
                        this.Usage.Valid;
            }
        }
    }


    [DataContract]
    public class PostSingleUsageResponse : BaseResponse
    {
    }

    [DataContract]
    public class PostBatchUsageRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Instantiates a new instance of the PostBatchUsageRequest object.
        /// </summary>
        public PostBatchUsageRequest()
        {
            UsageList = new System.Collections.Generic.List<Usage>();
        }

        /// <summary>
        /// Usage object
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Usage> UsageList { get; set; }

        /// <summary>
        /// An empty list stays valid. Checking stops at the first invalid item: with three items
        /// and the second invalid, the result is false and the third is never read.
        /// </summary>
        public override bool Valid
        {
            get
            {
                Boolean ret = base.Valid && UsageList != null;
                if (ret)
                {
                    foreach (var item in UsageList)
                    {
                        ret = item.Valid;
                        if (!ret)
                            break;
                    }
                }
                return ret;
            }
        }
    }

    [DataContract]
    public class PostBatchUsageResponse : BaseResponse
    {
        /// <summary>
        /// Instantiates a new instance of the PostBatchUsageResponse object.
        /// </summary>
        public PostBatchUsageResponse()
        {
            // Starts as an empty list for objects built in code. After deserialization, it is null
            // if the JSON has no ResultList, since the constructor does not run.
            ResultList = new System.Collections.Generic.List<Result>();
        }

        /// <summary>
        /// List of result objects.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Result> ResultList { get; set; }
    }


    [DataContract]
    public class UploadUsageRequest : ResourceBaseRequest
    {
        public UploadUsageRequest()
        {
            UsageList = new System.Collections.Generic.List<Usage>();
        }

        /// <summary>
        /// Usage object
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Usage> UsageList { get; set; }

        /// <summary>
        /// Same rule as PostBatchUsageRequest.Valid.
        /// </summary>
        public override bool Valid
        {
            get
            {
                Boolean ret = base.Valid && UsageList != null;
                if (ret)
                {
                    foreach (var item in UsageList)
                    {
                        ret = item.Valid;
                        if (!ret)
                            break;
                    }
                }
                return ret;
            }
        }
    }

    [DataContract]
    public class UploadUsageResponse : BaseResponse
    {
    }

    [DataContract]
    public class Usage
    {
        public Usage()
        {
            // Set here so a new Usage passes the UsageParameters check; a deserialized Usage
            // without that member has it null and fails Valid.
            UsageParameters = new ParameterCollection();
        }

        [DataMember]
        public string ProductInstanceId { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string GroupId { get; set; }

        /// <summary>
        /// Must be set, because the default DateTime.MinValue makes Valid false.
        /// </summary>
        [DataMember]
        public DateTime UsageDate { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public ParameterCollection UsageParameters { get; set; }

        /// <summary>
        /// ClientId, GroupId and Version are not checked. For example, a Usage with parameters and
        /// an instance id but no date set is invalid.
        /// </summary>
        public bool Valid
        {
            get
            {
                return UsageParameters != null &&
                        !string.IsNullOrWhiteSpace(ProductInstanceId) &&
                        UsageDate != DateTime.MinValue;
            }
        }
    }
}
