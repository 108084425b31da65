/*
 * TwfGridView 客户端脚本: 无刷新分页和排序
 * 服务端启动脚本: var X_TWFOBJ_ = new TwfGridView("X"); ... X_TWFOBJ_.Init();
 * 状态隐藏域 X_TWGSTATE_: 页码,页数,0000,0000~排序列,排序字段,排序方式
 */
function TwfGridView(clientId) {
	this.clientId = clientId;
	this.loadMsg = "";
	this.fnError = null;
	this.focusBgColor = "";
	this.fnTxtGotoSubmit = null;
	this.goDrpdownAuto = false;
	this.allVsKeep = false;
	this.busy = false;
}

TwfGridView.prototype = {
	Init: function () {
		var arr = $("#" + this.clientId + "_TWGSTATE_").val().split("~");
		var page = arr[0].split(","), sort = arr[1].split(",");
		this.pageIndex = parseInt(page[0], 10);
		this.pageCount = parseInt(page[1], 10);
		this.sortCol = sort[0];
		this.sortExpr = sort[1];
		this.sortDir = sort[2];
	},

	toFirst: function () { this.toPage(0); },
	toPrev: function () { this.toPage(this.pageIndex - 1); },
	toNext: function () { this.toPage(this.pageIndex + 1); },
	toLast: function () { this.toPage(this.pageCount - 1); },
	toNavNum: function (i) { this.toPage(parseInt(i, 10)); },

	toPage: function (i) {
		if (isNaN(i) || i < 0 || i >= this.pageCount) return;
		this.post(i, this.sortCol, this.sortExpr, this.sortDir);
	},

	// 当前已升序的列再次点击时降序
	toSort: function (col, expr, dir) {
		if (col == this.sortCol && this.sortDir == "asc") dir = "desc";
		this.post(this.pageIndex, col, expr, dir);
	},

	// '转到'按钮: 文本框中为从1开始的页码
	gotoNav: function () {
		var n = parseInt($("#" + this.clientId + "_txtGoto").val(), 10);
		if (this.fnTxtGotoSubmit && this.fnTxtGotoSubmit(n) === false) return;
		this.toPage(n - 1);
	},

	// '转到'文本框下拉页码列表
	dispDrpTxtGt: function (txt) {
		var self = this, drp = $("#" + this.clientId + "_drpGoto");
		if (drp.length == 0) {
			drp = $("<select size='8'></select>").attr("id", this.clientId + "_drpGoto").css({ position: "absolute", zIndex: 1000 }).appendTo(document.body);
			drp.change(function () {
				$("#" + self.clientId + "_txtGoto").val(drp.val());
				drp.hide();
				if (self.goDrpdownAuto) self.gotoNav();
			});
			$(document).mousedown(function (e) {
				if (e.target != drp[0] && e.target.id != self.clientId + "_txtGoto" && !$.contains(drp[0], e.target)) drp.hide();
			});
		}
		var html = [];
		for (var i = 1; i <= this.pageCount; i++) html.push("<option value='" + i + "'>" + i + "</option>");
		var off = $(txt).offset();
		drp.html(html.join("")).val($(txt).val()).css({ left: off.left, top: off.top + $(txt).outerHeight() }).show();
	},

	roFocus: function (row) {
		row.twfBgColor = row.style.backgroundColor;
		row.style.backgroundColor = this.focusBgColor;
	},

	roBlur: function (row) {
		row.style.backgroundColor = row.twfBgColor || "";
	},

	// 连同页面表单一起回发,应答格式: SUCCE页码,页数,0000,0000~排序列,排序字段,排序方式~ViewState~EventValidation~HTML
	post: function (pageIndex, col, expr, dir) {
		if (this.busy) return;
		var self = this, box = $("#" + this.clientId + "_TWGCONTAINER_"), form = box.closest("form");
		var data = form.serializeArray();
		data.push({ name: "_CALLBACK_", value: this.clientId }, { name: "_PAGEINDEX_", value: pageIndex },
			{ name: "_EXPRESS_", value: expr }, { name: "_ORDER_", value: col }, { name: "_DIRECT_", value: dir });
		var msg = null;
		if (this.loadMsg) {
			var off = box.offset();
			msg = $("<div></div>").text(this.loadMsg).addClass("TwfGv_LoadMsg").css({ position: "absolute", left: off.left, top: off.top }).appendTo(document.body);
		}
		this.busy = true;
		$.ajax({
			type: "POST",
			url: form.attr("action") || location.href,
			data: $.param(data),
			dataType: "text",
			success: function (txt) {
				if (txt.indexOf("SUCCE") != 0) {
					self.error(txt);
					return;
				}
				var arr = txt.substring(5).split("~");
				$("#" + self.clientId + "_TWGSTATE_").val(arr[0] + "~" + arr[1]);
				box.html(arr.slice(4).join("~"));
				if (self.allVsKeep && arr[2]) {
					var vs = arr[2].split("#");
					$("#__VIEWSTATE").val(vs[0]);
					for (var i = 1; i < vs.length; i++) $("#__VIEWSTATE" + i).val(vs[i]);
					if (arr[3]) $("#__EVENTVALIDATION").val(arr[3]);
				}
				self.Init();
			},
			error: function (xhr) {
				self.error(xhr.status + " " + xhr.statusText);
			},
			complete: function () {
				self.busy = false;
				if (msg) msg.remove();
			}
		});
	},

	error: function (msg) {
		if (this.fnError) this.fnError(msg);
		else alert(msg);
	}
};
