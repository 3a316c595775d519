using UnityEngine;

/// <summary>
/// Event ids sent through CpsSdkControl.EventRequest; the number is sent as the event key, so
/// changing a value changes what the server records.
/// </summary>
public class CpsKey 
{

    /// <summary>
    /// The 20002-20009 group covers the opening video and the feedback screen; these events also
    /// appear in the 100042-100049 group under other numbers.
    /// </summary>
    public static int cps_20002 = 20002; // 开场视频
    public static int cps_20003 = 20003; // 开场视频完成
    public static int cps_20004 = 20004; // 开场视频跳过
    public static int cps_20005 = 20005; // 开场视频跳过点击

    public static int cps_20006 = 20006; // 意见反馈界面
    public static int cps_20007 = 20007; // 意见反馈提交
    public static int cps_20008 = 20008; // 意见反馈-联系客服
    public static int cps_20009 = 20009; // 意见反馈-联系QQ

    // cpsClick UI界面		

    public static int cps_1001 = 1001; // 游戏加载界面		
    /// <summary>
    /// The 1001-1037 group tracks UI screens and buttons; each id is unique, so reusing one would
    /// merge two events on the server.
    /// </summary>
    public static int cps_1002 = 1002; // 享钻福利领取界面
    public static int cps_1003 = 1003; // 享钻福利领取完成			
    public static int cps_1004 = 1004; // 每日签到界面			
    public static int cps_1005 = 1005; // 每日签到领取完成			
    public static int cps_1006 = 1006; // 每日签到弹窗领取	

    /// <summary>
    /// Main screen, tutorial, battle screen and rewarded video.
    /// </summary>
    public static int cps_1007 = 1007; // 游戏主界面		
    public static int cps_1008 = 1008; // 新手引导		
    public static int cps_1009 = 1009; // 战斗界面	
    public static int cps_1010 = 1010; // 激励视频		

    /// <summary>
    /// Lucky bag and slot-machine screens, plus their button taps with and without a video.
    /// </summary>
    public static int cps_1011 = 1011; // 福袋界面		
    public static int cps_1012 = 1012; // 拉霸界面		
    public static int cps_1013 = 1013; // 默认按钮点击		
    public static int cps_1014 = 1014; // 默认按钮视频点击		
    public static int cps_1015 = 1015; // 拉霸按钮点击		
    public static int cps_1016 = 1016; // 拉霸按钮视频点击		


    /// <summary>
    /// Battle support screen and its rewards.
    /// </summary>
    public static int cps_1017 = 1017; // 战斗支援界面		
    public static int cps_1018 = 1018; // 视频免费领取		
    public static int cps_1019 = 1019; // 红钻领取	

    /// <summary>
    /// Defeat, victory and the ten-pull draw.
    /// </summary>
    public static int cps_1020 = 1020; // 战败		
    public static int cps_1021 = 1021; // 战斗胜利界面
    public static int cps_1022 = 1022; // 十连抽oppo	

    /// <summary>
    /// Settings screen and its sub-pages through the logout confirmation, numbered in menu order.
    /// </summary>
    public static int cps_1023 = 1023; // 设置界面		
    public static int cps_1024 = 1024; // 设置-隐私			
    public static int cps_1025 = 1025; // 隐私-游戏规则			
    public static int cps_1026 = 1026; // 隐私-隐私政策		
    public static int cps_1027 = 1027; // 设置-个人信息收集清单			
    public static int cps_1028 = 1028; // 设置-权限列表			
    public static int cps_1029 = 1029; // 设置-第三方信息列表		
    public static int cps_1030 = 1030; // 设置-切换账号		
    public static int cps_1031 = 1031; // 设置-账号注销			
    public static int cps_1032 = 1032; // 设置-备案			
    public static int cps_1033 = 1033; // 设置-实名		
    public static int cps_1034 = 1034; // 设置-联系客服		
    public static int cps_1035 = 1035; // 设置-联系客服-QQ		
    public static int cps_1036 = 1036; // 设置-登出弹窗			
    public static int cps_1037 = 1037; // 设置-登出弹窗-确认

    // 友盟统计

    public static int cps_2001 = 2001; // 游戏加载界面		
    /// <summary>
    /// The 2001-2014 group repeats the early 1001 screens under other numbers for a second
    /// statistics channel; 2011-2012 cover the treasure draw instead.
    /// </summary>
    public static int cps_2002 = 2002; // 享钻福利领取界面
    public static int cps_2003 = 2003; // 享钻福利领取完成			
    public static int cps_2004 = 2004; // 每日签到界面			
    public static int cps_2005 = 2005; // 每日签到领取完成			
    public static int cps_2006 = 2006; // 每日签到弹窗领取	

    /// <summary>
    /// Same screens as 1007-1010 in this channel.
    /// </summary>
    public static int cps_2007 = 2007; // 游戏主界面		
    public static int cps_2008 = 2008; // 新手引导		
    public static int cps_2009 = 2009; // 战斗界面	
    public static int cps_2010 = 2010; // 激励视频	

    /// <summary>
    /// Treasure draw and default button taps in this channel.
    /// </summary>
    public static int cps_2011 = 2011; // 聚宝抽奖完成	
    public static int cps_2012 = 2012; // 聚宝抽奖	
    public static int cps_2013 = 2013; // 默认按钮点击		
    public static int cps_2014 = 2014; // 默认按钮视频点击		

    // cpsView cps游戏视图埋点

    public static int cps_3001 = 3001; // 登录成功				
    /// <summary>
    /// The 3001-3023 group records game-flow milestones: privacy choice, first entry, load,
    /// tutorial and level entries.
    /// </summary>
    public static int cps_3002 = 3002; // 隐私政策弹窗不同意				
    public static int cps_3003 = 3003; // 隐私政策弹窗同意				
    public static int cps_3004 = 3004; // 新进入游戏				
    public static int cps_3005 = 3005; // 加载完成游戏				
    public static int cps_3006 = 3006; // 进入新手引导				
    public static int cps_3007 = 3007; // 完成新手引导				
    public static int cps_3008 = 3008; // 进入第三关				
    /// <summary>
    /// Level milestones follow every five levels after the third; the comment on 3009 says "battle"
    /// where the others say "level".
    /// </summary>
    public static int cps_3009 = 3009; // 进入第七战				
    public static int cps_3010 = 3010; // 进入第十一关				
    public static int cps_3011 = 3011; // 进入第十六关				
    public static int cps_3012 = 3012; // 进入第二十一关				
    public static int cps_3013 = 3013; // 进入第二十六关				
    public static int cps_3014 = 3014; // 进入第三十一关				
    public static int cps_3015 = 3015; // 进入第三十六关

    /// <summary>
    /// Purchases, leaving a rewarded video, login, ad page and opening video.
    /// </summary>
    public static int cps_3016 = 3016; // 游戏内购触发				
    public static int cps_3017 = 3017; // 游戏内购支付完成				
    public static int cps_3018 = 3018; // 游戏内退出激励视频				
    public static int cps_3019 = 3019; // 游戏内发起账户登录				
    public static int cps_3020 = 3020; // 广告页视频展示				
    public static int cps_3021 = 3021; // 广告页视频完成				
    public static int cps_3022 = 3022; // 开场视频播放完成				
    public static int cps_3023 = 3023; // 开场视频跳过播放

    // HOImpressed cps躺屏埋点

    public static int cps_4001 = 4001; // 宝箱躺屏视图页展示				
    /// <summary>
    /// The 4001-4006 group covers idle-screen views for the chest and AppInfo pages.
    /// </summary>
    public static int cps_4002 = 4002; // 宝箱躺屏弹层挂起页展示				
    public static int cps_4003 = 4003; // AppInfo躺屏视图页展示				
    public static int cps_4004 = 4004; // AppInfo躺屏弹层挂起页展示				
    public static int cps_4005 = 4005; // AppInfo躺屏视图页关闭按钮				
    public static int cps_4006 = 4006; // AppInfo躺屏弹层挂起页安装按钮

    // 激励视频广告埋点

    public static int cps_5001 = 5001; // 免广告弹窗				
    /// <summary>
    /// The 5001-5021 group follows one rewarded ad through request, load, show, play, close and
    /// reward, in that order.
    /// </summary>
    public static int cps_5002 = 5002; // 广告请求开始				
    public static int cps_5003 = 5003; // 广告请求成功				
    public static int cps_5004 = 5004; // 广告请求失败				
    public static int cps_5005 = 5005; // 广告加载开始				
    public static int cps_5006 = 5006; // 广告加载成功				
    public static int cps_5007 = 5007; // 广告加载失败				
    /// <summary>
    /// Show and play outcomes.
    /// </summary>
    public static int cps_5008 = 5008; // 广告展示成功				
    public static int cps_5009 = 5009; // 广告展示失败				
    public static int cps_5010 = 5010; // 广告播放完成				
    public static int cps_5011 = 5011; // 广告播放关闭				
    public static int cps_5012 = 5012; // 广告播放完成领取奖励				
    public static int cps_5013 = 5013; // 广告被点击				
    /// <summary>
    /// Safeguard trigger, flagged users and the fill page.
    /// </summary>
    public static int cps_5014 = 5014; // 触发广告防呆机制				
    public static int cps_5015 = 5015; // 广告瑕疵用户上报				
    public static int cps_5016 = 5016; // 广告展示填充页				
    /// <summary>
    /// GM test toggles for ads, landing-page jump and the fatigue limit.
    /// </summary>
    public static int cps_5017 = 5017; // GM测试广告开关开				
    public static int cps_5018 = 5018; // GM测试广告开关关				
    public static int cps_5019 = 5019; // 广告点击领取				
    public static int cps_5020 = 5020; // 广告展示时跳转广告落地页				
    public static int cps_5021 = 5021; // 疲劳度上限提示

    // 插屏广告埋点

    public static int cps_6001 = 6001; // 插屏广告展示				
    /// <summary>
    /// The 6001-6006 group covers interstitial ads, both in play and at the result screen.
    /// </summary>
    public static int cps_6002 = 6002; // 插屏广告点击				
    public static int cps_6003 = 6003; // 插屏广告关闭				
    public static int cps_6004 = 6004; // 结算插屏展示				
    public static int cps_6005 = 6005; // 结算插屏点击				
    public static int cps_6006 = 6006; // 结算插屏关闭

    // Oppo省心爽广告埋点

    public static int cps_7001 = 7001; // 开屏视频广告请求成功				
    /// <summary>
    /// The 7001-7002 group covers splash video ad request results.
    /// </summary>
    public static int cps_7002 = 7002; // 开屏视频广告请求失败

    // cpsClick UI界面callback cps游戏中按钮点击埋点	

    public static int cps_100005 = 100005; // 游戏加载界面		
    /// <summary>
    /// The 100005-100041 group repeats the 1001-1037 screens, shifted by 99004, as callback events.
    /// </summary>
    public static int cps_100006 = 100006; // 享钻福利领取界面
    public static int cps_100007 = 100007; // 享钻福利领取完成			
    public static int cps_100008 = 100008; // 每日签到界面			
    public static int cps_100009 = 100009; // 每日签到领取完成			
    public static int cps_100010 = 100010; // 每日签到弹窗领取			
    public static int cps_100011 = 100011; // 游戏主界面			
    public static int cps_100012 = 100012; // 新手引导			
    public static int cps_100013 = 100013; // 战斗界面			
    public static int cps_100014 = 100014; // 激励视频			
    public static int cps_100015 = 100015; // 福袋界面			
    public static int cps_100016 = 100016; // 拉霸界面		
    public static int cps_100017 = 100017; // 默认按钮点击		
    public static int cps_100018 = 100018; // 默认按钮视频点击		
    public static int cps_100019 = 100019; // 拉霸按钮点击		
    public static int cps_100020 = 100020; // 拉霸按钮视频点击		
    public static int cps_100021 = 100021; // 战斗支援界面		
    public static int cps_100022 = 100022; // 视频免费领取		
    public static int cps_100023 = 100023; // 红钻领取	
    public static int cps_100024 = 100024; // 战败		
    public static int cps_100025 = 100025; // 战斗胜利界面
    public static int cps_100026 = 100026;	// 十连抽oppo	
    public static int cps_100027 = 100027; // 设置界面		
    public static int cps_100028 = 100028; // 设置-隐私			
    public static int cps_100029 = 100029; // 隐私-游戏规则			
    public static int cps_100030 = 100030; // 隐私-隐私政策		
    public static int cps_100031 = 100031; // 设置-个人信息收集清单			
    public static int cps_100032 = 100032; // 设置-权限列表			
    public static int cps_100033 = 100033; // 设置-第三方信息列表		
    public static int cps_100034 = 100034; // 设置-切换账号		
    public static int cps_100035 = 100035; // 设置-账号注销			
    public static int cps_100036 = 100036; // 设置-备案			
    public static int cps_100037 = 100037; // 设置-实名		
    public static int cps_100038 = 100038; // 设置-联系客服		
    public static int cps_100039 = 100039; // 设置-联系客服-QQ		
    public static int cps_100040 = 100040; // 设置-登出弹窗			
    public static int cps_100041 = 100041; // 设置-登出弹窗-确认	

    /// <summary>
    /// Opening video events, matching 20002-20005.
    /// </summary>
    public static int cps_100042 = 100042; // 开场视频
    public static int cps_100043 = 100043; // 开场视频完成
    public static int cps_100044 = 100044; // 开场视频跳过
    public static int cps_100045 = 100045; // 开场视频跳过点击

    /// <summary>
    /// Feedback screen events, matching 20006-20009.
    /// </summary>
    public static int cps_100046 = 100046; // 意见反馈界面
    public static int cps_100047 = 100047; // 意见反馈提交
    public static int cps_100048 = 100048; // 意见反馈-联系客服
    public static int cps_100049 = 100049; // 意见反馈-联系QQ

    /// <summary>
    /// Ad page, tutorial and level events, matching the 3000 range.
    /// </summary>
    public static int cps_100050 = 100050; // 广告页视频展示				
    public static int cps_100051 = 100051; // 广告页视频完成				
    public static int cps_100052 = 100052; // 进入新手引导				
    public static int cps_100053 = 100053; // 完成新手引导				
    public static int cps_100054 = 100054; // 进入第三关				
    public static int cps_100055 = 100055; // 进入第七战				
    public static int cps_100056 = 100056; // 进入第十一关				
    public static int cps_100057 = 100057; // 进入第十六关				
    public static int cps_100058 = 100058; // 进入第二十一关				
    public static int cps_100059 = 100059; // 进入第二十六关				
    public static int cps_100060 = 100060; // 进入第三十一关				
    public static int cps_100061 = 100061; // 进入第三十六关
    /// <summary>
    /// Purchase, rewarded video exit and login, matching 3016-3019.
    /// </summary>
    public static int cps_100062 = 100062; // 游戏内购触发				
    public static int cps_100063 = 100063; // 游戏内购支付完成				
    public static int cps_100064 = 100064; // 游戏内退出激励视频				
    public static int cps_100065 = 100065; // 游戏内发起账户登录	

    // 聚宝抽奖按钮
    public static int cps_100066 = 100066;

    // Lab3
    public static int cps_100067 = 100067; // 意见反馈按钮
    /// <summary>
    /// Close buttons and prompts around feedback, settings and privacy; each close has its own id,
    /// separate from the open event.
    /// </summary>
    public static int cps_100068 = 100068; // 关闭意见反馈
    public static int cps_100069 = 100069; // 头顶自定义反馈
    public static int cps_100070 = 100070; // 本周签到奖励提示
    public static int cps_100071 = 100071; // 点击联系客服提示
    public static int cps_100072 = 100072; // 点击关闭联系客服提示
    public static int cps_100073 = 100073; // 点击反馈案例按钮
    public static int cps_100074 = 100074; // 关闭问题反馈案例按钮
    public static int cps_100075 = 100075; // 意见反馈-联系QQ-关闭
    public static int cps_100076 = 100076; // 意见反馈-联系客服-关闭
    public static int cps_100077 = 100077; // 设置界面
    public static int cps_100078 = 100078; // 关闭设置
    public static int cps_100079 = 100079; // 设置-设置界面-隐私弹窗-关闭	
    /// <summary>
    /// Privacy sub-pages: close and read actions.
    /// </summary>
    public static int cps_100080 = 100080; // 设置-隐私-游戏规则-关闭			
    public static int cps_100081 = 100081; // 隐私-隐私政策-关闭		
    public static int cps_100082 = 100082; // 设置-隐私-游戏规则-阅读游戏规则			
    public static int cps_100083 = 100083; // 隐私-隐私政策-阅读隐私政策		
    public static int cps_100084 = 100084; // 设置-个人信息收集清单-关闭	
    public static int cps_100085 = 100085; // 设置-权限列表-关闭	
    public static int cps_100086 = 100086; // 设置-第三方信息列表-关闭	
    /// <summary>
    /// Privacy entry in the header.
    /// </summary>
    public static int cps_100087 = 100087; // 头顶自定义隐私


    // 游戏seria独有的cps点
    public static int cps_100088 = 100088; // 进入战败界面

    // 扩广指定点

    // 用户登录成功		    
    public static int cps_100089 = 100089;
    // 预加载首次获取广告后点击预加载icon图		
    public static int cps_100090 = 100090;
    // 点击预加载浮标			
    public static int cps_100091 = 100091;
    // 玩家取消小程序转化			
    public static int cps_100092 = 100092;
    // 小程序唤起成功			
    public static int cps_100093 = 100093;
    // 成功登陆小程序			
    public static int cps_100094 = 100094;
    // 游戏内展示视频广告			
    public static int cps_100095 = 100095;
    // 暂停触发广告界面展示			
    public static int cps_100096 = 100096;
    // 点击退出游戏按钮			
    public static int cps_100097 = 100097;
    // 触发退出游戏弹窗，向用户推荐小程序或者广告			
    public static int cps_100098 = 100098;
    // 战斗中视频开始播放			
    public static int cps_100099 = 100099;
    // 战斗中视频播放结束			
    public static int cps_100100 = 100100;

    // 埋点事件 cps_8001-cps_8004
    // 闯关模式-插屏广告弹窗
    public static int cps_8001 = 8001;
    // 闯关模式-插屏广告播放完成
    public static int cps_8002 = 8002;
    // 闯关模式-插屏广告播放中-点击关闭
    public static int cps_8003 = 8003;
    // 闯关模式-插屏广告播放中-返回游戏
    public static int cps_8004 = 8004;


    // 埋点事件 cps_9001-cps_9004
    // 休闲模式-插屏广告弹窗
    public static int cps_9001 = 9001;
    // 休闲模式-插屏广告播放完成
    public static int cps_9002 = 9002;
    // 休闲模式-插屏广告播放中-点击关闭
    public static int cps_9003 = 9003;
    // 休闲模式-插屏广告播放中-返回游戏
    public static int cps_9004 = 9004;


    // 埋点事件 cps_10001-cps_10002
    // 点击lab1按钮
    public static int cps_10001 = 10001;
    // 点击兑换按钮
    public static int cps_10002 = 10002;


    // 埋点事件 cps_11001-cps_11002
    // 展示积分提醒弹窗
    public static int cps_11001 = 11001;
    // 点击用积分领取按钮
    public static int cps_11002 = 11002;
}
